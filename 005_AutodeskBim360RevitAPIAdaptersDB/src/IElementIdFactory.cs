/*
 * Builds one element id, or a list from any number of integers via params.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IElementIdFactory
    {
        IElementId Create(Int32 id);
        IList<IElementId> CreateAll(params Int32[] ids);
    }
}

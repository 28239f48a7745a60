/*
 * Lazily creates one Apprentice server COM object through reflection and returns that same object
 * on later reads. If the type cannot be loaded or created, callers get null, and the next read
 * tries again because null is not cached.
 */
namespace AnyCADPropertyMappingTool
{
    using System;
    using System.Runtime.InteropServices;
    using InventorApprentice;

    public static class ApprenticeSrvComponent
    {
        static InventorApprentice.ApprenticeServerComponent apprenticeSrvComp;

        public static ApprenticeServerComponent ApprenticeSrvComp
        {
            get
            { 
                if (apprenticeSrvComp == null)
                {
                    try
                    {
                        // Passing true to GetType makes a missing assembly or type throw into the
                        // catch below instead of returning null.
                        apprenticeSrvComp = Activator.CreateInstance(Type.GetType("InventorApprentice.ApprenticeServerComponentClass, Apprentice", true)) as ApprenticeServerComponent; 
                    }
                    catch
                    {
                        apprenticeSrvComp = null;
                    }        
                } 
                return apprenticeSrvComp;
            }
        }
    }
}

/*
 * Page number and limit, fixed at construction with no setters; either may be null.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class PageParams
    {
        public PageParams(int? number, int? limit)
        {
            Number = number;
            Limit = limit;
        }

        public int? Limit { get; }
        public int? Number { get; }
    }
}

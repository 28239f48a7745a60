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
                        apprenticeSrvComp = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("C343ED84-A129-11D3-B799-0060B0F159EF"))) as ApprenticeServerComponent; 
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

/*
 * Holds the app-wide platform choice and maps it to a service type and a display string.
 * PlatformType is a mutable static that every other member here reads.
 */
namespace BELLERIA.Data
{
    public static class BusinessPlatform
    {
        /// <summary>
        /// Starts as FDX, and anything may reassign it at runtime.
        /// </summary>
        public static BusinessPlatformType PlatformType = BusinessPlatformType.FDX;

        /// <summary>
        /// Only FDX maps to ServiceType.FDX. Every other platform value, FDR included, maps to
        /// HOME.
        /// </summary>
        public static ServiceType ToServiceType(this BusinessPlatformType type)
        {
            if (type == BusinessPlatformType.FDX)
                return ServiceType.FDX;

            return ServiceType.HOME;
        }

        public static string PlatformTypeString
        {
            get
            {
                // Any platform other than FDX, FDR included, reports "EvdeRio".
                if (PlatformType == BusinessPlatformType.FDX)
                    return "FDX";
                else
                    return "EvdeRio";
            }
        }

        public static bool IsFDR => PlatformType == BusinessPlatformType.FDR;
        public static string AppName => "EvdeRio";
    }
}

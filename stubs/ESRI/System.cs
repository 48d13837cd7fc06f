// Stand-in for ArcGIS Engine (not available here): the system types the code calls.
// UID names a layer type for IMap.get_Layers; Shutdown has nothing to release.
namespace ESRI.ArcGIS.esriSystem
{
    public class UID
    {
        public object Value { get; set; }
    }

    public class UIDClass : UID
    {
    }
}

namespace ESRI.ArcGIS.ADF.COMSupport
{
    public static class AOUninitialize
    {
        public static void Shutdown()
        {
        }
    }
}

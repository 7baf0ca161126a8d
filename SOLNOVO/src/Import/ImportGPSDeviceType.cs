/*
 * Device kinds: UNKNOWN is 0, so uninitialised values read as UNKNOWN.
 */
namespace SOLNOVO.Import
{
    public enum ImportGPSDeviceType
    {

        UNKNOWN = 0,
        FLEETEWARE = 1,
    }

}

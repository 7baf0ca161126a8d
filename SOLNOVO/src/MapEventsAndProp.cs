/*
 * Seven identifiers numbered 0 to 6, with Event_ResetRoute last at 6.
 */
namespace SOLNOVO
{
    public enum MapEventsAndProp
    {
        Event_MapZoomChange,
        Event_AddRouteInfo,
        RouteInfo,
        CallFromKJ,
        CallFromCP,
        CallFromMain,
        Event_ResetRoute
    }
}

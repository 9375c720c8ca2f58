/*
 * Time-window checks for seasonal events. The sale is valid only while an event type is configured
 * and the local clock falls inside the sale window. The reward check picks the window that matches
 * the configured event type. All windows are fixed when the type loads, and both bounds are
 * inclusive, with each end set to the last second of its final day.
 */
using UnityEngine;
using System;
using Debug = DebugUtility.Debug;

public static class cEventsManager
{
    static DateTime eventSaleStart = new DateTime(2015, 05, 01);
    static DateTime eventSaleEnd = new DateTime(2015, 05, 10, 23, 59, 59);
    static DateTime valentineRewardStart = new DateTime(2015, 02, 02);
    static DateTime valentineRewardEnd = new DateTime(2015, 02, 22, 23, 59, 59);
    static DateTime sPDayRewardStart = new DateTime(2015, 03, 10);
    static DateTime sPDayRewardEnd = new DateTime(2015, 03, 25, 23, 59, 59);
    static DateTime easterRewardStart = new DateTime(2015, 03, 25);
    static DateTime easterDayRewardEnd = new DateTime(2015, 04, 10, 23, 59, 59);
    static DateTime LabourDayRewardStart = new DateTime(2015, 05, 01);
    static DateTime LabourDayRewardEnd = new DateTime(2015, 06, 30, 23, 59, 59);

    public static bool IsEventSaleValid()
    {
        // With no event configured, the sale is never valid, whatever the date.
        if (gSimulation.eventType == EventTypes.NoEvent)
            return (false);
       
        DateTime dt = DateTime.Now;
        return (dt >= eventSaleStart && dt <= eventSaleEnd);
    }

    public static TimeSpan GetEventSaleExpireSpan()
    {
        if (gSimulation.eventType == EventTypes.NoEvent)
        {
            Debug.LogError("Event is not enabled in gSimulations.cs");
            // Returns a zero span after logging, so callers see the sale as already expired.
            return new TimeSpan();
        }

        DateTime dt = DateTime.Now;
        // The span turns negative once the sale end has passed; the result is not clamped to zero.
        return eventSaleEnd.Subtract(dt);
    }

    public static bool IsEventRewardValid()
    {

        // DateTime.Now is local time, so the window edges follow the device's clock and time zone.
        DateTime dt = DateTime.Now;
        switch(gSimulation.eventType)
        {
            case EventTypes.Valentine:
                return (dt >= valentineRewardStart && dt <= valentineRewardEnd);
            case EventTypes.SaintPetersDay:
                return (dt >= sPDayRewardStart && dt <= sPDayRewardEnd);
            case EventTypes.Easter:
                return (dt >= easterRewardStart && dt <= easterDayRewardEnd);
            case EventTypes.LabourDay:
                return (dt >= LabourDayRewardStart && dt <= LabourDayRewardEnd);
            // NoEvent, and any event type without a window listed here, yields false.
            default:
                return (false);
        }
      
    }
}

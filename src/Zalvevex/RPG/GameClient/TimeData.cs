/*
 * Estimates the current server time between syncs. Setting serverTime records the local
 * milliseconds since the epoch at that moment; currentGlobalTime adds the local milliseconds
 * elapsed since then, so serverTime 1,000,000 read 2,500 ms later gives 1,002,500.
 */
using System;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 服务时间
    /// </summary>
    public class TimeData : IDataContainer
    {
        private double refreshTimeStamp;

        private double _serverTime;

        public TimeData()
        {
        }

        public double serverTime
        {
            get
            {
                return _serverTime;
            }
            set
            {
                _serverTime = value;
                //做一个本地时间戳 作为这一刻的时间戳
                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                refreshTimeStamp = (DateTime.Now - startTime).TotalMilliseconds;
            }
        }

        public double currentGlobalTime
        {
            get
            {
                //本地时间戳 做差
                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                double localTimeStamp = (DateTime.Now - startTime).TotalMilliseconds;

                // The shared epoch base cancels out in the difference; serverTime must be in
                // milliseconds for the sum to match.
                return _serverTime + (localTimeStamp - refreshTimeStamp);
            }
        }
    }
}

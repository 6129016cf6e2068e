// Stand-in for the stats service client: nothing goes over the network. Each Track call records
// the event with its parameters and logs it with URL; the time helpers compute for real.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LIBIISTAT
{
    public enum ADSActionType { Request, Show, Click, Close }

    public enum ADSShowType { Banner, Interstitial, Video }

    public class LBStatHelper
    {
        private static LBStatHelper s_instance;
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>The two service settings SetUrl picks between; both default to this machine.</summary>
        public static string mDebugURL = "http://127.0.0.1:28080/log_entry";
        public static string mReleaseURL = "http://127.0.0.1:28081/v2";

        public static long SESSION_INTERUPTION_THRESHOLD { get; set; } = 30;

        public static LBStatHelper Instance { get { return s_instance ?? (s_instance = new LBStatHelper()); } }

        public string mAppId;
        public string mAppKey;
        public string URL = mReleaseURL;

        /// <summary>The events tracked so far, each with its parameters.</summary>
        public readonly List<KeyValuePair<string, object[]>> Events = new List<KeyValuePair<string, object[]>>();

        public void InitMT() { Record("init"); }

        public void InitMT(string _UnityID, string channel) { Record("init", _UnityID, channel); }

        public void SetUrl(bool isDebug) { URL = isDebug ? mDebugURL : mReleaseURL; }

        public void TrackPreEvent(string _name, params object[] _params) { Record(_name, _params); }

        public void Track(string _name, params object[] _params) { Record(_name, _params); }

        public void TrackADS(ADSActionType actionType, ADSShowType showType, string source, string tag, string adid, string adgroup)
        {
            Record("ads", actionType, showType, source, tag, adid, adgroup);
        }

        public void TrackInstall() { Record("install"); }

        public void TrackLaunch() { Record("launch"); }

        public void TrackActive() { Record("active"); }

        public void TrackSessionIn() { Record("session_in"); }

        public void TrackSessionOut() { Record("session_out"); }

        public void TrackPaurchase(string _cpid, double _price, string _currency, params object[] _params)
        {
            var args = new List<object> { _cpid, _price, _currency };
            args.AddRange(_params);
            Record("purchase", args.ToArray());
        }

        public void TrackEnter_Product_Details_Page(params object[] _params) { Record("enter_product_details_page", _params); }

        public void UpdateSessionIndex() { Record("update_session_index"); }

        public void TrackSessionRecord2() { Record("session_record"); }

        private void Record(string name, params object[] args)
        {
            Events.Add(new KeyValuePair<string, object[]>(name, args));
            Debug.Log("LBStatHelper " + URL + ": " + name + " " + string.Join(", ", args));
        }

        public static DateTime ConvertFromUnixTimestamp(double timestamp) { return Epoch.AddSeconds(timestamp); }

        public static long ConvertToUnixTimestamp(DateTime date) { return (long)(date.ToUniversalTime() - Epoch).TotalSeconds; }

        /// <summary>True when the two dates fall on different days.</summary>
        public static bool CheckDateChange(DateTime date1, DateTime date2) { return date1.Date != date2.Date; }
    }
}

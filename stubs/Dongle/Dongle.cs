// Stand-in for the licence dongle (加密狗), a USB device that cannot be had here: it always reports that no dongle
// is present and refuses every write. It never reports a dongle and never lets a registration check pass.
using System;

namespace Device
{
    /// <summary>
    /// 加密狗：what the licence check reads (company name, memo, purchase date) and writes.
    /// </summary>
    public static class Dongle
    {
        /// <summary>
        /// Reads the dongle. Returns false when no dongle is plugged in, which is always the case here.
        /// </summary>
        public static bool TryRead(out string strCompanyName, out string strMemo, out DateTime dtmBuyDate)
        {
            strCompanyName = null;
            strMemo = null;
            dtmBuyDate = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// Writes the dongle. Returns false when no dongle is plugged in, which is always the case here.
        /// </summary>
        public static bool Write(string strCompanyName, string strMemo, DateTime dtmBuyDate)
        {
            return false;
        }
    }
}

/*
 * The pay packages read from StreamingAssets/Pay.xml at start (ResourceManager.LoadClientConfig1),
 * keyed by package id.
 */
using System.Collections.Generic;

namespace Address
{
    public class HRXmlVip
    {
        public static Dictionary<int, SanGuo.DB.Pay> allProvinceName = new Dictionary<int, SanGuo.DB.Pay>();

        public static Dictionary<int, SanGuo.DB.Pay> GetAllProvinceName()
        {
            return allProvinceName;
        }
    }
}

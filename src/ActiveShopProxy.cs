/*
 * Receives the server's active-shop replies and sends the matching requests. A shop-info reply is
 * decoded, filtered against the item database, stored in reverse order in mShopInfo and announced
 * as a notification. A purchase reply is announced only when it succeeds. The request is made by
 * SendReqShopInfo or SendReqShoping, and the reply comes back through HandleMSG.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class ActiveShopProxy : NetProxy
{
    public static string NAME = "ActiveShopProxy";

    /// <summary>
    /// A new object is put here on each successful info reply; an error reply leaves it as it was.
    /// </summary>
    public NGAckActiveShopInfo mShopInfo;

    /// <summary>
    /// Only these two reply IDs are routed to HandleMSG.
    /// </summary>
    private List<int> mListMSGInterests = new List<int> { ProtocolIdentifier.CMD_ActiveShopInfo, ProtocolIdentifier.CMD_ActiveShopping };
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }
    public override void HandleMSG(INotification notification)
    {
        NetEventData netData = new NetEventData();
        netData = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case ProtocolIdentifier.CMD_ActiveShopInfo: //获取显示商城的物品
                if (netData != null)
                {
                    // A non-zero error number leaves mShopInfo untouched and sends no
                    // notification.
                    if (netData.head.uMsgErrno == 0)
                    {
                        NGAckActiveShopInfo ackMsg = new NGAckActiveShopInfo();
                        CommonFunc.ReadMSGByStream(ackMsg, netData.buf);

                        //移除背包没有的物品
                        List<NGTActiveShop> removeList = new List<NGTActiveShop>();

                        foreach (NGTActiveShop item in ackMsg.itemList)
                        {
                            Item r = DBStore.instance.getItem((int)item.itemID);
                            // Despite the list's name, items whose ID resolves in DBStore are the
                            // ones kept; items with unknown IDs are dropped.
                            if (r != null)
                            {
                                removeList.Add(item);
                            }
                        }

                        mShopInfo = new NGAckActiveShopInfo();//反过来排序
                        mShopInfo.timeOutSeconds = ackMsg.timeOutSeconds;
                        // Reverses the kept order: if A, B, C arrive and B is unknown, removeList
                        // holds A, C and itemList becomes C, A.
                        for (int i = 0; i < removeList.Count; ++i)
                        {
                            mShopInfo.itemList.Add(removeList[removeList.Count - 1 - i]);
                        }

                        // Listeners read the new list from mShopInfo.
                        SendNotification(ProtocolIdentifier.CMD_ActiveShopInfo);
                    }
                }
                break;
            case ProtocolIdentifier.CMD_ActiveShopping: //兑换物品
                if (netData != null)
                {
                    if (netData.head.uMsgErrno == 0)
                    {
                        SendNotification(ProtocolIdentifier.CMD_ActiveShopping);
                    }
                    else
                    {
                        return;
                    }
                }

                break;
        }
    }
    public static void SendReqShopInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, ProtocolIdentifier.CMD_ReqActiveShopInfo, (int)ProtocolPG.PG_DEFAULT);
    }

    /// <summary>
    /// The id and count fill the request body, which is serialized to a stream before it is sent.
    /// </summary>
    public static void SendReqShoping(uint id, uint count)
    {
        NGReqActiveShopping protocol = new NGReqActiveShopping()
        {
            itemID = id,
            itemCount = count
        };

        System.IO.MemoryStream stream = CommonFunc.GetMSGStream(protocol);
        Game.GetNetManager().SendProtocolToGS(stream, ProtocolIdentifier.CMD_ReqActiveShopping, (int)ProtocolPG.PG_DEFAULT);

        stream = null;
        protocol = null;
    }
}

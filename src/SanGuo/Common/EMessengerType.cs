/*
 * Notifications the mount window listens for, under the ids of the server answers MountProxy and
 * PlayerBagProxy pass on: the mount list, feeding, equipment, skin star and grade, skin change,
 * mounting and dismounting, and a change of the bag.
 */
namespace SanGuo.Common
{
    public enum EMessengerType
    {
        ON_MOUNT_SWITCH_GET = (int)NET_ID_DEFINE.ID.AckGetMount,
        ON_MOUNT_UPGRADE = (int)NET_ID_DEFINE.ID.AckFeedMount,
        ON_MOUNT_EQUIP_UPGRADE = (int)NET_ID_DEFINE.ID.AckUpMountEquip,
        ON_MOUNT_CHANGESKIN_LVUP = (int)NET_ID_DEFINE.ID.AckMountUpgradeStar,
        ON_MOUNT_CHANGESKIN_UPGRADE = (int)NET_ID_DEFINE.ID.AckMountUpgradeGrade,
        ON_PLAYERBAG_ITEM_CHANGE = (int)NET_ID_DEFINE.ID.AckBagItems,
        ON_MOUNT_SWITCH_SHOW = (int)NET_ID_DEFINE.ID.AckChangeSkin,
        ON_MOUNT_STALL = (int)NET_ID_DEFINE.ID.AckUpMount,
        ON_MOUNT_BINDPOINT = (int)NET_ID_DEFINE.ID.AckUnMount,
    }
}

/*
 * Shows one mail attachment as an item icon. InitItemData looks under the Icon child for an icon
 * named "IconPrefab(Clone)". If the item exists in the DB, that icon is refilled in place;
 * otherwise it is destroyed. When no icon is reused, a new one is requested, and nothing is shown
 * for an item missing from the DB. Debris items use the hero-debris icon type. The icon is then
 * placed at 0.8 scale, shows "x" and the count, moves the list when dragged, and on click opens
 * the item tip for the stored tid.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
public class MailAwardItem : MonoBehaviour
{

    /// <summary>
    /// Saved for OnClickRewardIcon; 0 means no tip is opened.
    /// </summary>
    private uint tid;
    
    

		public void InitItemData (SanGuo.Protocol.NGTMailAttach Itemdata)
		{
				tid = Itemdata.tid;
				GameObject icon = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "Icon").gameObject;
				Item dbItem = DBStore.instance.getItem ((int)Itemdata.tid);
				SanGuo.Protocol.TPackItem  sItem = new SanGuo.Protocol.TPackItem();
				sItem.tid = Itemdata.tid; 
				sItem.count = Itemdata.count;
				PlayerBagProxy.PackItem  itemData = new PlayerBagProxy.PackItem ();
				itemData.serverInfo = sItem;
				itemData.clientInfo = dbItem;
				GameObject objIcon = null;
				bool isHasIcon = false;
				Transform Parent = icon.transform;
			    for (int i = 0; i < Parent.childCount; i++) {
					GameObject gobj = Parent.GetChild(i).gameObject;
						if (gobj.name == "IconPrefab(Clone)") {
							//在item_icon里 tag入口的item才有null
							if (dbItem != null) {
									if (dbItem.ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG) {
										objIcon = Game.GetResourceManager().GetIconByKey (gobj, itemData.clientInfo.ItemID, IconType.HeroDebrisIcon, 8, IconSize.Fine);
								
									} else {
										objIcon = Game.GetResourceManager ().GetIconByKey (gobj, itemData.clientInfo.ItemID, IconType.ItemIcon, 8, IconSize.Fine);
								
									}

									isHasIcon = true;
							} else {
									// DestroyImmediate removes the stale icon at once, within the
									// same frame.
									GameObject.DestroyImmediate (gobj);
							}
						}
				}
				if (!isHasIcon) {
						if (dbItem != null) {
							if (dbItem.ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG) {
								// A null parent asks for a fresh icon object, which is placed
								// below.
								objIcon = Game.GetResourceManager ().GetIconByKey (null, itemData.clientInfo.ItemID, IconType.HeroDebrisIcon, 8, IconSize.Fine);
						
							} else {
								objIcon = Game.GetResourceManager ().GetIconByKey (null, itemData.clientInfo.ItemID, IconType.ItemIcon, 8, IconSize.Fine);
							}
						}
				}

				if (objIcon != null) {
					BoxCollider iconbox = objIcon.GetComponent <BoxCollider>();
					if(iconbox != null)
						iconbox.enabled = true;
						Transform tObjIcon = objIcon.transform;
						tObjIcon.parent = icon.gameObject.transform;
						tObjIcon.localPosition = Vector3.zero;
						tObjIcon.localRotation = Quaternion.identity;
						tObjIcon.localScale = new Vector3(0.8f, 0.8f, 0.8f);
						// The rename lets the search above find and reuse this icon on the next
						// call.
						objIcon.name = "IconPrefab(Clone)";
				objIcon.GetComponent<UIIconManager> ().quantity.text = "[b]" + Itemdata.count.ToString ();
						objIcon.GetComponent<UIIconManager> ().quantity.gameObject.SetActive (true);
						objIcon.GetComponent<UIIconManager> ().quantity.text = "[b]x" + Itemdata.count;
						// Added only once, so drags on the icon still move the scroll view around
						// it.
						if (objIcon.GetComponent<UIDragScrollView>() == null)
						objIcon.AddComponent<UIDragScrollView>();
					UIEventListener.Get(objIcon).onClick = OnClickRewardIcon;
				}

		}
		public void OnClickRewardIcon(GameObject go)
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			if(tid!=0)
			{
				VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
				if(proxy != null)
				{
					proxy.OpenTipById((int)tid);
				}
			}
		}
}

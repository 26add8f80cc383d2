/*
 * Shifts NGUI panel depths by a parent's depth. The second method appends the later-added panels
 * to the main list and shifts only those.
 */
using UnityEngine;
using System.Collections.Generic;
 

public class AllPanelReSortDepth : MonoBehaviour {
	public List<UIPanel> allPanels = new List<UIPanel>(); ///设计中所有需要调整层级的面板
	public List<UIPanel> AddPanels = new List<UIPanel>(); ///在原prefab基础上，要重新添加的面板

	void Start () {

	}


	void Update () {
	
	}


    public void ReSortPanelDepth(int parentDepth)
    {
        if(allPanels != null)
        {
            foreach(UIPanel panel in allPanels)
            {
                if(panel != null) {
                    // Adds rather than sets, so each call shifts again: depth 2 with parent 10
                    // becomes 12 after one call and 22 after two.
                    panel.depth += parentDepth;
                }
            }
        }
    }

	public void ReAddSortPanelDepth(int parentDepth)
	{
		if(AddPanels != null)
		{
			foreach(UIPanel panel in AddPanels)
			{
				allPanels.Add(panel);
				if(panel != null) {
					panel.depth += parentDepth;
				}
			}
		}
	}
}

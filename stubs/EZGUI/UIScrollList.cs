// Stand-in for EZ GUI's UIScrollList and UIListItem (AnBSoft's EZ GUI): a list whose items are its children.
using System.Collections.Generic;
using UnityEngine;

public interface IUIListObject : IUIObject {
}

public class UIListItem : MonoBehaviour, IUIListObject {

	public SpriteText spriteText;

	public string Text {
		get {
			return spriteText ? spriteText.Text : "";
		}
		set {
			if(spriteText)
				spriteText.Text = value;
		}
	}
}

public class UIScrollList : MonoBehaviour {

	public Camera renderCamera;

	private List<GameObject> m_Items = new List<GameObject>();
	private float m_ScrollPosition;

	public float ScrollPosition {
		get {
			return m_ScrollPosition;
		}
	}

	public int Count {
		get {
			return m_Items.Count;
		}
	}

	public void AddItem(GameObject item) {
		item.transform.parent = transform;
		m_Items.Add(item);
	}

	public IUIListObject CreateItem(GameObject prefab) {
		return CreateItem(prefab, null);
	}

	// Instantiates prefab, gives its UIListItem the text, adds it; returns the UIListItem or null.
	public IUIListObject CreateItem(GameObject prefab, string text) {
		GameObject go = (GameObject)Instantiate(prefab);
		AddItem(go);
		UIListItem item = go.GetComponent<UIListItem>();
		if(!item)
			return null;
		if(text != null)
			item.Text = text;
		return item;
	}

	public void ClearList(bool destroy) {
		if(destroy) {
			foreach(GameObject item in m_Items) {
				if(item)
					Destroy(item);
			}
		}
		m_Items.Clear();
	}

	// pos from 0 (top) to 1 (end).
	public void ScrollListTo(float pos) {
		m_ScrollPosition = pos < 0f ? 0f : (pos > 1f ? 1f : pos);
	}
}

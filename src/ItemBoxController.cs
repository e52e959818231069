/*
 * A component for one inventory box, holding its iBox record, image and owning ItemController.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBoxController : MonoBehaviour {

	public int boxNo;
	public ItemBox.iBox i_box;
	public ItemController itembox_root;
    public Image itemImage;
}

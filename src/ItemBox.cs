/*
 * Declares iBox: one box's item number, held flag and selected flag.
 */
using UnityEngine;

public class ItemBox {
	public struct iBox{
		public int itemNo;
		public bool isPossess;
		public bool isSelected;
	};
};

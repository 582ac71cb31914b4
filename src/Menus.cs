/*
 * Holds the exploration's right menu, reached through PlayerModel.menusInstance.
 */
using UnityEngine;

public class Menus : MonoBehaviour {

	public RightMenu rightMenu;
}

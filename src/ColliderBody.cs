/*
 * GameRegion.SetBox tags each hit box with its body part and owning Player.
 */
using UnityEngine;

public class ColliderBody : MonoBehaviour
{
	public ColliderBodyParts part;
	public Player player;
}

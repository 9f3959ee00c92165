/*
 * Has no members, so adding it only marks a game object by type.
 */
using UnityEngine;

public class ShootTargetCollider : MonoBehaviour
{
}

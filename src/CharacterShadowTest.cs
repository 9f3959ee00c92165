/*
 * A component that holds only a layer number, set in the inspector.
 */
using UnityEngine;

public class CharacterShadowTest : MonoBehaviour
{
	public int shadowCasterLayer;
}

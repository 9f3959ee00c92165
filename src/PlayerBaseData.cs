/*
 * Holds a body's PlayerProperty, which the PlayerBase constructor fills by body type.
 */
using UnityEngine;

public class PlayerBaseData
{
	public PlayerProperty m_dProperty = new PlayerProperty();
}

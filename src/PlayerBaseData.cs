using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBaseData
{
	public PlayerProperty m_dProperty = new PlayerProperty();
}

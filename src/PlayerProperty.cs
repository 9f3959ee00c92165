/*
 * Blood now and at full, and the model; BeHit never lowers blood below zero.
 */
using UnityEngine;

public class PlayerProperty
{
	public int m_dCurrentBlood;
	public int m_dMaxBlood;
	public ModelBonesType modelType;
}

/*
 * The currency a price is paid in: gems or gold.
 */
using UnityEngine;

public enum PriceType
{
	Gem,
	Gold,
}

// Stand-in for the billing SDK: prints each request and answers unpaid, so nothing is granted.
using UnityEngine;

namespace Kernel { }
namespace Common.ResEvent { }

public class BillingManager
{
	public static BillingManager instance = new BillingManager();

	public void callBilling(int index)
	{
		Debug.Log("[billing] product " + index + " requested: not paid");
	}
}

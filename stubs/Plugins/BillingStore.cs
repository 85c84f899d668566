// Stand-in for the platform's billing store (in-app purchases). No store can be had here: every
// purchase answers unpaid. Only a test's own call to AnswerPaid (internal, seen by the tests alone)
// makes it answer paid; no setting, start or command does.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Game.Tests")]

public static class BillingStore
{
	static bool answerPaid;

	internal static void AnswerPaid(bool paid)
	{
		answerPaid = paid;
	}

	/// <summary>True when the purchase is paid.</summary>
	public static bool Purchase(string productId)
	{
		Debug.Log("Store: " + productId + (answerPaid ? " paid" : " unpaid"));
		return answerPaid;
	}
}

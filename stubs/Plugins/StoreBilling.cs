// Stand-in for the app store's billing: no purchase can be paid here, so every one answers unpaid.
// Only a test's own call sets answerPaid (it is internal, seen by the tests alone).
using System;
using UnityEngine;

internal static class StoreBilling
{
    internal static bool answerPaid;

    /// <summary>Asks the store for a product; paid runs only when the store answers paid.</summary>
    public static void Purchase(string productId, Action paid)
    {
        Debug.Log("purchase " + productId + ": " + (answerPaid ? "paid" : "unpaid"));
        if (answerPaid) paid();
    }
}

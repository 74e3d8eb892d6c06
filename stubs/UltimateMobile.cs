// Stand-in for the Ultimate Mobile package (billing and sharing). The store connects and answers
// every purchase unpaid; nothing here can make a purchase succeed.
using System;
using UnityEngine;

public class UM_PurchaseResult
{
    public bool isSuccess;
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_InAppPurchaseManager
{
    public static UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();

    public event Action<UM_BillingConnectionResult> OnServiceConnected;
    public event Action<UM_PurchaseResult> OnPurchaseFinished;

    public void Connect()
    {
        Console.WriteLine("store connected");
        OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
    }

    public virtual void Purchase(string productId)
    {
        Console.WriteLine($"store: {productId} not paid");
        Finish(new UM_PurchaseResult { isSuccess = false });
    }

    protected void Finish(UM_PurchaseResult result) => OnPurchaseFinished?.Invoke(result);
}

public static class UM_ShareUtility
{
    public static void ShareMedia(string caption, string message, Texture2D media) => Console.WriteLine($"share: {caption} / {message} / {media?.name}");
}

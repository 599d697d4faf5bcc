// Stand-in for the Tenjin SDK: one instance per API key that keeps and logs what the game sends, in
// the place of Tenjin's servers.
using System.Collections.Generic;
using UnityEngine;

public class Tenjin
{
    static Dictionary<string, Tenjin> instances = new Dictionary<string, Tenjin>();

    public int connects;
    public List<string> events = new List<string>();

    public static Tenjin getInstance(string apiKey)
    {
        Tenjin instance;
        if (!instances.TryGetValue(apiKey, out instance))
        {
            instance = new Tenjin();
            instances[apiKey] = instance;
        }
        return instance;
    }

    public void Connect()
    {
        connects++;
        Debug.Log("Tenjin connect " + connects);
    }

    public void SendEvent(string eventName)
    {
        Record(eventName);
    }

    public void SendEvent(string eventName, string eventValue)
    {
        Record(eventName + " " + eventValue);
    }

    /// <summary>
    /// transactionId, receipt and signature are dropped here; the Tenjin SDK passes them on so its
    /// servers can validate the purchase.
    /// </summary>
    public void Transaction(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt, string signature)
    {
        Record("Transaction " + productId + " " + quantity + " x " + unitPrice + " " + currencyCode);
    }

    void Record(string sent)
    {
        events.Add(sent);
        Debug.Log("Tenjin event " + sent);
    }
}

// Stand-in for the third-party UnityMainThreadDispatcher script: work queued from any thread is
// started as a coroutine in the dispatcher's Update, on the main thread.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
    static UnityMainThreadDispatcher instance;
    readonly Queue<IEnumerator> queue = new Queue<IEnumerator>();

    public static UnityMainThreadDispatcher Instance()
    {
        if (instance == null)
            instance = new GameObject("UnityMainThreadDispatcher").AddComponent<UnityMainThreadDispatcher>();
        return instance;
    }

    public void Enqueue(IEnumerator action)
    {
        lock (queue)
            queue.Enqueue(action);
    }

    void Update()
    {
        lock (queue)
        {
            while (queue.Count > 0)
                StartCoroutine(queue.Dequeue());
        }
    }
}

/*
 * Shows or hides the Renderer of each direct child depending on its distance from the cam
 * transform. Each frame, Update rebuilds the child array and then calls checko, which compares
 * every child against mindist. distou is a coroutine that waits waito seconds, runs checko, and
 * then starts itself again.
 */
using UnityEngine;
using System.Collections;

public class DistanceMeshRenderer : MonoBehaviour
{
    public float mindist = 200.0f;
    public int countch;
    public Transform cam;
    public Transform[] child;
    public float waito;
    // Use this for initialization
    void childo()
    {
        child = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            child[i] = transform.GetChild(i);
        }
    }
    void Start()
    {
        child = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            child[i] = transform.GetChild(i);
        }
    }
    public IEnumerator distou()
    {
        yield return new WaitForSeconds(waito);
        checko();
        // A new coroutine starts after each wait, so checko repeats every waito seconds for as
        // long as this component runs coroutines.
        StartCoroutine(distou());
    }
    public void checko()
    {
        for (int i = 0; i < child.Length; i++)
        {
            float dist = Vector3.Distance(cam.position, child[i].position);

            // Only distances strictly greater than mindist hide a child, so a child exactly at
            // mindist stays visible.
            if (dist > mindist)
            {
                child[i].GetComponent<Renderer>().enabled = false;
            }
            else
            {
                child[i].GetComponent<Renderer>().enabled = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The array is rebuilt before every check, so children added or removed at runtime are
        // picked up in the same frame.
        child = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            child[i] = transform.GetChild(i);
        }
        checko();
    }
}

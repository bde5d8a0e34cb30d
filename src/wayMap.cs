/*
 * Creates a marker on both the minimap and the big map for each waypoint, then recolors the
 * markers every frame to show progress. The waypoints are this object's children unless handSet is
 * true, in which case the Inspector's ways array is used. Each frame the current waypoint index is
 * read from the level manager chosen by managerN. Markers before it turn cclear, the current one
 * cgreen (cblue if it is the last), and later ones cgrey.
 */
using UnityEngine;
using UnityEngine.UI;

public class wayMap : MonoBehaviour
{
    public Image targetPosInst;
    public Color cclear;
    public Color cgrey;
    public Color cgreen;
    public Color cblue;
    public Transform[] ways;
    public Image[] targetPosMinimap;
    public Image[] targetPosMap;
    public Transform bigMap;
    public Transform miniMap;
    public float size1;
    public float size2;
    public float size3;
    public TrafficRaceLevelManager levelManger1;
    public timeRaceLevelManager levelManager2;
    public EscapeLevelManager levelManager3;
    public RaceLevelManager levelManager4;
    public stuntmanLevelManager levelManager5;
    public int managerN;
    public int curWay;
    public bool handSet;
    void checkManager()
    {
        // A managerN outside 1 to 5 leaves curWay unchanged, so 0 keeps the Inspector value.
        if(managerN == 1)
        {
            curWay = levelManger1.nWay;
        }
        if (managerN == 2)
        {
            curWay = levelManager2.nWay;
        }
        if (managerN == 3)
        {
            curWay = levelManager3.nWay;
        }
        if (managerN == 4)
        {
            curWay = levelManager4.nWay;
        }
        if (managerN == 5)
        {
            curWay = levelManager5.nWay;
        }

    }
    void Awake()
    {
        if(handSet == false)
        {
            // Takes every direct child in hierarchy order; with handSet true the ways array must
            // already be filled.
            ways = new Transform[transform.childCount];
        }
        targetPosMinimap = new Image[ways.Length];
        targetPosMap = new Image[ways.Length];

        for (int i = 0; i < ways.Length; i++)
        {
            if (handSet == false)
            {
                ways[i] = transform.GetChild(i);
            }
            // Index i refers to the same waypoint in ways and in both marker arrays, which
            // checkWays relies on.
            targetPosMinimap[i] = Instantiate(targetPosInst, miniMap);
            targetPosMap[i] = Instantiate(targetPosInst, bigMap);

            targetPosMinimap[i].GetComponent<CalculatePosition>().OwnerObj = ways[i];
            targetPosMinimap[i].GetComponent<CalculatePosition>().ZeroRotation = true;
            // Only minimap markers get the parent RectTransform and the size1 to size3 scaling;
            // big map markers only get their owner.
            targetPosMinimap[i].GetComponent<CalculatePosition>().ownerSize = targetPosMinimap[i].transform.parent.GetComponent<RectTransform>();
            targetPosMinimap[i].GetComponent<CalculatePosition>().changeSize = true;
            targetPosMinimap[i].GetComponent<CalculatePosition>().size1 = size1;
            targetPosMinimap[i].GetComponent<CalculatePosition>().size2 = size2;
            targetPosMinimap[i].GetComponent<CalculatePosition>().size3 = size3;

            targetPosMap[i].GetComponent<CalculatePosition>().OwnerObj = ways[i];
        }
    }
    void checkWays()
    {
            for (int i = 0; i < ways.Length; i++)
            {
                // With 5 ways and curWay 2, markers 0 and 1 are cclear, 2 is cgreen, and 3 and 4
                // are cgrey. When curWay is 4 the last marker is cblue, and when curWay is 5 or
                // more every marker is cclear.
                if (i > curWay)
                {
                    targetPosMinimap[i].color = cgrey;
                    targetPosMap[i].color = cgrey;
                }
                if (i == curWay)
                {
                if (i != ways.Length - 1)
                {
                    targetPosMinimap[i].color = cgreen;
                    targetPosMap[i].color = cgreen;
                }
                else
                {
                    targetPosMinimap[i].color = cblue;
                    targetPosMap[i].color = cblue;
                }
            }
                if (i < curWay)
                {
                    targetPosMinimap[i].color = cclear;
                    targetPosMap[i].color = cclear;
                }
            }
    }

    void Update()
    {
        checkManager();
        checkWays();
    }

}

/*
 * Moves this object toward a target point at velocidad units per second, in a way set by mode.
 * Mode 1 swaps the target between point_a and point_b on arrival, going back and forth. Mode 2
 * always heads for point_b and jumps back to point_a on arrival. Any other mode leaves the object
 * still.
 */
using UnityEngine;

public class ObjMoves : MonoBehaviour
{
    public float velocidad = 3;

    public int mode;
    Transform dhis;

    public Transform point_a;
    public Transform point_b;
    Vector3 moverHacia;//Ir hacia

    int exis;

    // Start is called before the first frame update
    void Start()
    {
        moverHacia = point_b.position;
        dhis = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        switch (mode) { case 1: dhis.transform.position = Vector3.MoveTowards(dhis.transform.position, moverHacia, velocidad * Time.deltaTime);

                // MoveTowards lands exactly on the target once it is within one step, so these
                // exact comparisons do trigger.
                if (dhis.transform.position == point_b.position) { moverHacia = point_a.position; }
                else if (dhis.transform.position == point_a.position) { moverHacia = point_b.position; }

                break;
            case 2:
                dhis.transform.position = Vector3.MoveTowards(dhis.transform.position, moverHacia, velocidad * Time.deltaTime);

                if (dhis.transform.position == point_b.position) { dhis.position = point_a.position; }
                break; }
    }
}

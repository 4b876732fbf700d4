using UnityEngine;

/// <summary>
/// The stop route of levels 0 to 6. Each NextPoint destroys the current point and activates the
/// next one; the last point is the level's final point, tagged "levelcomplete".
/// </summary>
public class levelcheckpoints : MonoBehaviour
{
    public GameObject[] Points;
    int current;

    void Start()
    {
        for (int i = 1; i < Points.Length; i++)
        {
            Points[i].SetActive(false);
        }
    }
    public void NextPoint()
    {
        Destroy(Points[current]);
        current = current + 1;
        if (current < Points.Length)
        {
            Points[current].SetActive(true);
        }
    }
}

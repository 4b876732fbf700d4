/*
 * Moves a level through up to four pickup points and a final point. PlayerManager calls NextPoint
 * after each parking stop. Each call hides the current passengers, shows the next group, destroys
 * the finished point and enables the next one. The flags are checked in order, and the first true
 * one picks the branch. Example with IsFirstPoint true and IsForthPointNeeded false: call one
 * shows Passengers2 and SecondPoint, call two shows Passengers3 and ThirdPoint, and call three
 * shows Passengers4 and FinalPoint.
 */
using UnityEngine;

public class uperLevelChecks : MonoBehaviour
{
    public GameObject FirstPoint;
    public GameObject SecondPoint;
    public GameObject ThirdPoint;
    public GameObject FourthPoint;
    public GameObject FinalPoint;
    public bool IsFirstPoint;
    public bool ISSecondPoint;
    public bool IsThirdPoint;
    public bool isForthPoints;
    public bool IsForthPointNeeded;
    public GameObject[] Passengers;
    public GameObject[] Passengers2;
    public GameObject[] Passengers3;
    public GameObject[] Passengers4;

    // Start is called before the first frame update
    void Start()
    {
        // Only the second and final points are hidden here; the third and fourth points keep their
        // scene state until NextPoint enables them.
        SecondPoint.SetActive(false);
        FinalPoint.SetActive(false);
    }
    public void NextPoint()
    {
        
        if (IsFirstPoint == true)
        {
            foreach (GameObject a in Passengers)
            {
                a.SetActive(false);
                

            }
            foreach (GameObject a in Passengers2)
            {
                a.SetActive(true);


            }
            // FirstPoint is destroyed, not just deactivated, so it cannot be re-entered.
            Destroy(FirstPoint);
            SecondPoint.SetActive(true);
            IsFirstPoint = false;
            ISSecondPoint = true;
        }
        else if (ISSecondPoint == true)
        {
            foreach (GameObject a in Passengers2)
            {
                a.SetActive(false);


            }
            foreach (GameObject a in Passengers3)
            {
                a.SetActive(true);


            }
            Destroy(SecondPoint);
            ThirdPoint.SetActive(true);
            ISSecondPoint = false;
            IsThirdPoint = true;
        }
        else if(IsThirdPoint == true)
        {
            foreach (GameObject a in Passengers3)
            {
                a.SetActive(false);


            }
            foreach (GameObject a in Passengers4)
            {
                a.SetActive(true);


            }
            Destroy(ThirdPoint);
            // IsForthPointNeeded, set in the Inspector, decides whether the chain goes through
            // FourthPoint or straight to FinalPoint.
            if(IsForthPointNeeded == true)
            {
                IsThirdPoint = false;
                isForthPoints = true;
                FourthPoint.SetActive(true);
            }
            else
            {
                FinalPoint.SetActive(true);
            }
          
        }
        else if(isForthPoints == true)
        {
            
            // Passengers4 are hidden here, but no new group is shown for the final point.
            foreach (GameObject a in Passengers4)
            {
                a.SetActive(false);


            }
            Destroy(FourthPoint);
            FinalPoint.SetActive(true);
        }
        
        

        
    }
}

/*
 * Fear meter: once a second, UpdateFobia advances elapsedSeconds and shows one of five stage
 * objects according to its value. Once the value passes 25, it loads one of five death scenes
 * chosen by the coin total in obj.aux. Other scripts share the counter: EnemyClass adds to it on
 * contact, GetObject_2 subtracts 10, and entering this object's trigger resets it and shows the
 * blue safe indicator.
 */
using UnityEngine;

public class Fobia : MonoBehaviour {
    public GameObject Fobia_1;
    public GameObject Fobia_2;
    public GameObject Fobia_3;
    public GameObject Fobia_4;
    public GameObject Fobia_5;
    public GameObject Fobia_blue;
    public GameObject Stop;
    public GameObject Trigge_Enemy;
    public int Contador_Fobia;
    public CCoin obj;
    public float elapsedSeconds;

    void Start () {
        Fobia_1.gameObject.active = true;
        Fobia_2.gameObject.active = false;
        Fobia_3.gameObject.active = false;
        Fobia_4.gameObject.active = false;
        Fobia_5.gameObject.active = false;
        Fobia_blue.gameObject.active = false;
        elapsedSeconds = 0;
        // First tick after 1 second, then one every second.
        InvokeRepeating("UpdateFobia", 1, 1.0f);
    }

    void Update () {

    }

    void UpdateFobia()
    {
        
        elapsedSeconds += 1;
        print("" + elapsedSeconds);
        // Only hit on the tick after OnTriggerEnter sets -1 (unless other scripts changed the
        // value meanwhile); that tick clears the carried coin count.
        if (elapsedSeconds == 0)
        {
            obj.NumMoneda = 0;
        }

        // The threshold blocks are not exclusive: each later true block overrides the earlier
        // ones, so the highest passed threshold wins. With elapsedSeconds 12, stages one, two and
        // three are set in turn and stage three stays visible.
        if (elapsedSeconds > 0)
        {
            Fobia_1.gameObject.active = true;
            Fobia_2.gameObject.active = false;
            Fobia_3.gameObject.active = false;
            Fobia_4.gameObject.active = false;
        }

        // After a reset to -1, the ticks reach 0, then 1, then 2, so the blue indicator stays up
        // for two ticks and hides on the third.
        if (elapsedSeconds > 1)
        {
            Fobia_blue.gameObject.active = false;
        }

        if (elapsedSeconds > 5)
        {
            Fobia_1.gameObject.active = false;
            Fobia_2.gameObject.active = true;
            Fobia_3.gameObject.active = false;
            Fobia_4.gameObject.active = false;
            Fobia_5.gameObject.active = false;
        }

        if (elapsedSeconds > 10)
        {
            Fobia_2.gameObject.active = false;
            Fobia_3.gameObject.active = true;
            Fobia_1.gameObject.active = false;
            Fobia_4.gameObject.active = false;
            Fobia_5.gameObject.active = false;
        }

        if (elapsedSeconds > 15)
        {
            Fobia_3.gameObject.active = false;
            Fobia_4.gameObject.active = true;
            Fobia_1.gameObject.active = false;
            Fobia_2.gameObject.active = false;
            Fobia_5.gameObject.active = false;
        }

        if (elapsedSeconds > 20)
        {
            Fobia_1.gameObject.active = false;
            Fobia_2.gameObject.active = false;
            Fobia_3.gameObject.active = false;
            Fobia_4.gameObject.active = false;
            Fobia_5.gameObject.active = true;
        }
     
        // The ending depends on obj.aux; for example, 500 falls in 251–999 and loads Menu_Death_3.
        if (elapsedSeconds > 25)
        {

            if (obj.aux < 100)
            {
                Application.LoadLevel("Menu_Death");       
                        Fobia_1.gameObject.active = false;
                        Fobia_2.gameObject.active = false;
                        Fobia_3.gameObject.active = false;
                        Fobia_4.gameObject.active = false;
                        Fobia_5.gameObject.active = false;               
            }
            if (obj.aux >= 100 && obj.aux <= 250)
            {
                Application.LoadLevel("Menu_Death_2");       
                    Fobia_1.gameObject.active = false;
                    Fobia_2.gameObject.active = false;
                    Fobia_3.gameObject.active = false;
                    Fobia_4.gameObject.active = false;
                    Fobia_5.gameObject.active = false;
                
            }
            if (obj.aux >= 251 && obj.aux <= 999)
            {
                Application.LoadLevel("Menu_Death_3");     
                    Fobia_1.gameObject.active = false;
                    Fobia_2.gameObject.active = false;
                    Fobia_3.gameObject.active = false;
                    Fobia_4.gameObject.active = false;
                    Fobia_5.gameObject.active = false;
               
            }
            if (obj.aux >= 1000 && obj.aux <= 2999)
            {
                Application.LoadLevel("Menu_Death_4");     
                    Fobia_1.gameObject.active = false;
                    Fobia_2.gameObject.active = false;
                    Fobia_3.gameObject.active = false;
                    Fobia_4.gameObject.active = false;
                    Fobia_5.gameObject.active = false;
                
            }
            if (obj.aux >= 3000)
            {
                    Application.LoadLevel("Menu_Death_5");
                    Fobia_1.gameObject.active = false;
                    Fobia_2.gameObject.active = false;
                    Fobia_3.gameObject.active = false;
                    Fobia_4.gameObject.active = false;
                    Fobia_5.gameObject.active = false;
                
            }
            
            
        }
    }
    void OnTriggerEnter(Collider Other)
    {
       if (Other.transform.tag == "Player")
        {
            // Set to -1, not 0, so the next tick lands on exactly 0 and triggers the coin reset
            // above.
            elapsedSeconds = -1;
            Fobia_blue.gameObject.active = true;
            Fobia_1.gameObject.active = false;
            Fobia_2.gameObject.active = false;
            Fobia_3.gameObject.active = false;
            Fobia_4.gameObject.active = false;
            Fobia_5.gameObject.active = false;
            Stop.gameObject.active = false;
        }

    }


}

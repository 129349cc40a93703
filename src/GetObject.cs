/*
 * Pickup: the player takes it only when CCoin holds no coins, copying this pickup's NumMoneda into
 * CCoin and swapping Objeto for Objeto2. It also shows Stop, which Fobia's trigger later hides.
 */
using UnityEngine;

public class GetObject : MonoBehaviour {
    public GUIText texto;
    public GameObject Objeto;
    public GameObject Objeto2;
    public GameObject Stop;
    public int NumMoneda;
    public Fobia fobia;
    public CCoin ccoin;

	void Start () {
        Objeto2.gameObject.active = false;
    }

    void Update () {
        // Shows this pickup's own value, not the amount CCoin holds.
        texto.text = NumMoneda.ToString();
    }
    void OnTriggerEnter(Collider Other)
    {
        // A zero count means nothing is carried, so a second pickup can't replace one already
        // held.
        if (ccoin.NumMoneda == 0)
            if (Other.transform.tag == "Player")
            {
                ccoin.NumMoneda = NumMoneda;             
                Objeto.gameObject.active = false;
                Objeto2.gameObject.active = true;
                Stop.gameObject.active = true;
            }
    }
}

/*
 * Ghost-style enemy that, every 2 seconds, may fade in at a random spawn point on the player's
 * current floor or fade out again. Spawn positions are read once from spawnGroup's children into a
 * [floor, spawnNum] table. While it is visible and touching the player, it pushes the shared Fobia
 * fear counter forward and shows the daño overlay.
 */
using UnityEngine;
using System.Collections;

public class EnemyClass : MonoBehaviour {
    public GUITexture daño;
    public GameObject spawnGroup;
    public Vector3[,] spawnsPosition;
    public GameObject Hero;
    protected PlayerControllerClass player;
    private EnemyState enemyState;
    public GUIText texto;

    public int probabilidadAparicion;
    public int probabilidadDesaparicion;

    public int maxFloors;
    public int maxSpawnPerFloor;
    
    public Fobia fobia;

	void Start () {

        Color col = renderer.material.color;
        col.a = 0;
        renderer.material.color = col;

        //Desactiva el collider del enemigo
        transform.GetComponent<CapsuleCollider>().enabled = false;

        // One extra row and column so 1-based floor and spawn numbers index directly; slots no
        // spawn point fills stay at Vector3.zero. A child whose floor exceeds maxFloors or whose
        // spawnNum exceeds maxSpawnPerFloor throws here.
        spawnsPosition = new Vector3[maxFloors + 1, maxSpawnPerFloor + 1];

        //Guarda las posiciones de los spawns
        for (int i = 0; i < spawnGroup.transform.childCount; i++)
        {
            spawnPointClass spawnPoint = spawnGroup.transform.GetChild(i).GetComponent<spawnPointClass>();
            spawnsPosition[spawnPoint.floor, spawnPoint.spawnNum] = spawnGroup.transform.GetChild(i).transform.position;
        }

        player = Hero.GetComponent<PlayerControllerClass>();

        enemyState = EnemyState.invisible;

        //Invocar
        Invoke("SpawnEnemy", 2);      
	}

    void Update()
    {
        texto.text = ((int)player.piso).ToString();
    }

    void SpawnEnemy()
    {
        if (enemyState == EnemyState.invisible)
        {
            //Decide probabilidad de aparicion
            int random = UnityEngine.Random.Range(1, 101);

            if (random <= probabilidadAparicion)
            {
                // The int upper bound is exclusive, so with maxSpawnPerFloor 3 this picks 1, 2 or
                // 3, never the unused slot 0.
                int rndSpawn = UnityEngine.Random.Range(1, maxSpawnPerFloor+1);

                //Posicion random dependiendo del piso
                transform.position = spawnsPosition[(int)player.piso, rndSpawn];

                // State turns visible right away, so contact counts during the 1-second fade-in as
                // well.
                StartCoroutine(Aparecer());

                enemyState = EnemyState.visible;
            }
        }
        else if (enemyState == EnemyState.visible)
        {
            int random = UnityEngine.Random.Range(1, 101);

            if (random <= probabilidadDesaparicion)
            {
                daño.gameObject.active = false;
                StartCoroutine(Desaparecer());

                // State becomes invisible before the fade-out ends, so OnTriggerStay stops adding
                // fear even though the collider stays on until the fade finishes.
                enemyState = EnemyState.invisible;
            }
        }

        // Reschedules itself, keeping a check every 2 seconds for the object's lifetime.
        Invoke("SpawnEnemy", 2);
    }

    /// <summary>
    /// Turns the collider on first, then raises alpha by the frame time each frame until it is
    /// clamped at 1, which takes about one second from fully transparent.
    /// </summary>
    IEnumerator Aparecer()
    {
        transform.GetComponent<CapsuleCollider>().enabled = true;

        //Hacer visible en 1 segundo
        while (transform.renderer.material.color.a < 1)
        {
            Color col = transform.renderer.material.color;
            float alpha = col.a;

            alpha += Time.deltaTime;
            if (alpha > 1.0f)
            {
                alpha = 1.0f;
            }

            col.a = alpha;
            transform.renderer.material.color = col;
            yield return 0;
        }
    }

    /// <summary>
    /// Mirror of Aparecer: lowers alpha to 0 over about a second, then disables the collider so an
    /// invisible enemy has no contact.
    /// </summary>
    IEnumerator Desaparecer()
    {

        while (transform.renderer.material.color.a > 0)
        {
            Color col = transform.renderer.material.color;
            float alpha = col.a;

            alpha -= Time.deltaTime;
            if (alpha < 0.0f)
            {
                alpha = 0.0f;
            }

            col.a = alpha;
            transform.renderer.material.color = col;
            yield return 0;
        }

        transform.GetComponent<CapsuleCollider>().enabled = false;
    }

    void OnTriggerStay(Collider Other)
    {
        if (Other.transform.tag == "Player")
        {
            if (enemyState == EnemyState.visible)
            {
                // Scaled by 9, so one second of contact moves the fear counter about nine Fobia
                // ticks forward; for example, from 4 to 13 jumps from stage one to stage three.
                fobia.elapsedSeconds += Time.deltaTime*9;
            }

            if (enemyState == EnemyState.visible)
            {
                daño.gameObject.active = true;
            }          
        }
    }

    /// <summary>
    /// invisible is the starting state; SpawnEnemy moves between the two states.
    /// </summary>
    public enum EnemyState
    {
        visible,
        invisible
    }
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Esta clase controla las acciones del jugador y su interacción con el entorno.
/// </summary>
public class  playerControllerClass : MonoBehaviour
{
    #region Enum
    /// <summary>
    /// Tipos de munición del personaje
    /// </summary>
    public enum TipoProyectil
    { 
        /// <summary>
        /// Misil de láser
        /// </summary>
        misil,  
        /// <summary>
        /// Bala básica
        /// </summary>
        bala   
    };
    /// <summary>
    /// Posibles estados del player
    /// </summary>
    public enum PlayerState
    { 
        /// <summary>
        /// Vivo
        /// </summary>
        live,      
        /// <summary>
        /// Muerto
        /// </summary>
        death          
    };
    /// <summary>
    /// Modo de disparo del personaje
    /// </summary>
    public enum ModoDisparo
    { 
        /// <summary>
        /// Modo automático, se cambia el proyectil en función del estado de vida de los enemigos
        /// </summary>
        auto,       
        /// <summary>
        /// Modo manual, el jugador controla el proyectil
        /// </summary>
        manual       
    };
    #endregion
    /// <summary>
    /// GUI SKIN de la interfaz
    /// </summary>
    public GUISkin gameGuiSkin;
    /// <summary>
    /// Atributo que, cuando es cierto, se muestra la trazza mediante ciertas funciones de Debug
    /// </summary>
    public bool trace;

    #region Variables del player
    /// <summary>
    /// Tipo de proyectil actual del player
    /// </summary>
    [HideInInspector]
    public TipoProyectil tipoProyectil;
    /// <summary>
    /// Modo de disparo actual del player
    /// </summary>
    public ModoDisparo modoDisparo;
    /// <summary>
    /// Estado actual del player
    /// </summary>
    protected PlayerState playerState;
    /// <summary>
    /// Transform del player
    /// </summary>
    protected Transform tr;
    /// <summary>
    /// Texto de munición de la interfaz
    /// </summary>
    public GUIText TextoMunicion;
    /// <summary>
    /// Texto del modo de disparo de la interfz
    /// </summary>
    public GUIText TextoModoDisparo;
    /// <summary>
    /// Componente del controlador de personaje de juego
    /// </summary>
    protected CharacterController controller;
    /// <summary>
    /// Capa del suelo, utilizada para detectar donde se ha hecho clic
    /// </summary>
    protected LayerMask layerSuelo;
    /// <summary>
    /// Capa del player, utilizada para detectar colisones con los enemigos
    /// </summary>
    protected LayerMask layerPlayer;
    /// <summary>
    /// Capa con elementos inmóviles del escenario, utilizada para detectar donde ha hecho clic el jugador
    /// </summary>
    protected LayerMask layerScenaryStatic;
    /// <summary>
    /// Layer mask utilizada para realizar disparos que ignoren al jugador
    /// </summary>
    protected LayerMask layerMask_IgnorePlayer;
    /// <summary>
    /// Layer mask utilizada para detectar enemigos que se encuentren en la esfera generada con el OverlapSphere
    /// </summary>
    protected LayerMask layerMask_IgnoreSphereCast;
    #endregion

    #region Atributos editables del player
    /// <summary>
    /// Impulso que se aplica a las balas que lanza el personaje
    /// </summary>
    public float impulsoBala=10f;
    /// <summary>
    /// Offset del player desde el que se disparan las balas
    /// </summary>
    public Vector3 offsetPlayerBalas = new Vector3(0f,0.75f,0.5f);
    /// <summary>
    /// Offset del player desde el que se lanzan los misles
    /// </summary>
    public Vector3 offsetPlayerMisiles = new Vector3(0f,0.75f,1f);
    /// <summary>
    /// Offset del target al que disparan el personaje
    /// </summary>
    public Vector3 offsetTarget = new Vector3(0f,0.75f,0f);
    /// <summary>
    /// Valor de umbral para decidir si el personaje está correctamente rotado y puede comenzar a disparar
    /// </summary>
    protected float umbralPrecisionRotacion=0.05f;
    /// <summary>
    /// Valor de umbral para decidir si el personaje está correctamente situado y puede finalizar la corrutina de desplazameinto
    /// </summary>
    protected float umbralPrecisionDesplazamiento=0.25f;
    /// <summary>
    /// Velocidad de desplazamiento del personaje
    /// </summary>
    public float characterSpeed= 5;
    /// <summary>
    /// Velocidad de rotación del personaje
    /// </summary>
    protected int rotationSpeed= 400;
    /// <summary>
    /// Rango de disparo del personaje
    /// </summary>
    public float rangoBala= 20f;
    /// <summary>
    /// Nombre de la capa del suelo
    /// </summary>
    protected string nombreLayerSuelo= "suelo";
    /// <summary>
    /// Nombre de la capa con elementos inmóviles del entorno
    /// </summary>
    protected string nombreLayerScenaryStatic= "scenary_static";
    /// <summary>
    /// Nombre de la capa del player
    /// </summary>
    protected string nombreLayerPlayer= "Player";
    #endregion

    /// <summary>
    /// Método que establece los parámetros iniciales y componentes necesarios para las acciones de este personaje, se llama una única vez al iniciar el jeugo
    /// </summary>
    void Start()
    {
        tr= transform;
        controller = GetComponent<CharacterController>();
        layerSuelo = 1 << LayerMask.NameToLayer(nombreLayerSuelo);
        layerPlayer = 1 << LayerMask.NameToLayer(nombreLayerPlayer);
        layerScenaryStatic = 1 << LayerMask.NameToLayer(nombreLayerScenaryStatic);
        layerMask_IgnorePlayer = ~layerPlayer;
        layerMask_IgnoreSphereCast = ~(layerSuelo | layerPlayer | layerScenaryStatic);
        // Both HUD texts must be assigned in the Inspector, or these assignments throw.
        if (tipoProyectil == TipoProyectil.bala)
        {
            TextoMunicion.text = "Munición: Bala"; 
        }
        else if (tipoProyectil == TipoProyectil.misil)
        {
            TextoMunicion.text = "Munición: Misil";
        }
        if (modoDisparo == ModoDisparo.auto)
        {
            TextoModoDisparo.text = "Modo disparo: automático";
        }
        if (modoDisparo == ModoDisparo.manual)
        {
            TextoModoDisparo.text = "Modo disparo: manual";
        }
    }

    /// <summary>
    /// Método de captura de entradas del usuario, rotación del personaje, posicionamiento y lanzamiento de proyectiles, se ejecuta para cada frame.
    /// </summary>
    void Update()
    {
        // Detección de escape para salida de la aplicación
        if(Input.GetButtonDown("Scape"))
        {
            Application.Quit();
        }
        // Detección de estado para bloqueo de entrada
        else if(playerState==PlayerState.death)
        {
            return;
        }


        // Detección de entrada de cambio de modo de disparo
        if (Input.GetKeyDown(KeyCode.A))
        {
            modoDisparo = ModoDisparo.auto;
            TextoModoDisparo.text = "Modo disparo: automático";
        }
        else if (Input.GetKeyDown(KeyCode.M))
        {
            modoDisparo = ModoDisparo.manual;
            TextoModoDisparo.text = "Modo disparo: manual";
        }        


        // Detección de entrada de lanzamiento de misiles
        if (Input.GetButtonDown("Fire1"))
        {
            #region Get ViewPoint
            Vector3 raton = Input.mousePosition;
            // Screen to viewport to ray gives the same ray as ScreenPointToRay. Camera.main must
            // exist or this throws.
            Vector3 view = Camera.main.ScreenToViewportPoint(raton);
            Ray ray =  Camera.main.ViewportPointToRay(view);
            #endregion

            #region Comprobación de intersecciones
            RaycastHit hit;//Registrar impacto
            //Recoger impacto del rayo
            if (Physics.Raycast(ray, out hit))
            {
                #region Attraction
                if (trace)
                    print("Apuntando a: " + hit.transform.name);
                // Any tag containing the floor layer name counts as floor; the text is matched
                // against the tag, not the layer.
                if (hit.transform.tag.Contains(nombreLayerSuelo))
                {
                    // A floor click counts as aiming at an enemy within 3 units of the clicked
                    // point. Any collider in the sphere without an enemy cancels the click without
                    // moving. Only an empty sphere makes the character walk there.
                    Collider[] allOverlappingColliders=Physics.OverlapSphere(hit.point, 3f,layerMask_IgnoreSphereCast);                
                    if (allOverlappingColliders.GetLength(0) >0)
                    {
                        int i=0;//índice de recorrido de colisionadores detrás del clic
                        for (i = 0; i < allOverlappingColliders.GetLength(0); i++)
                        {
                            if(allOverlappingColliders[i].transform.tag.Contains("enemigo"))
                            {
                                break;
                            }
                        }

                        // i equals the array length only when the loop found no collider whose tag
                        // contains enemigo.
                        if (i < allOverlappingColliders.GetLength(0))
                        {
                            #region Ignorar player
                            //Recalcular el offset del personaje según el desplazamiento que produce el disparo
                            //Player - dirigido
                            Vector3 direction;
                            // Static enemies are aimed at their pivot. Others are aimed at the
                            // pivot plus offsetTarget along the enemy's own axes.
                            if (allOverlappingColliders[i].transform.tag.Contains("estatico"))
                            {
                                // Muzzle point is the player position plus offsetPlayerBalas along
                                // the player's axes. With (0, 0.75, 0.5) that is 0.75 up and 0.5
                                // ahead.
                                direction= allOverlappingColliders[i].transform.position - (tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up * offsetPlayerBalas.y);
                            }
                            else
                            {
                                direction = allOverlappingColliders[i].transform.position + (allOverlappingColliders[i].transform.forward * offsetTarget.z + allOverlappingColliders[i].transform.right * offsetTarget.x + allOverlappingColliders[i].transform.up * offsetTarget.y)- (tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up * offsetPlayerBalas.y);
                            }
                            
                            // The screen ray is reused as the line-of-sight ray from the muzzle to
                            // the enemy.
                            ray.direction = direction;
                            ray.origin = tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up * offsetPlayerBalas.y;

                            //Rayo detrás del overlapSphere que ignore al player
                            if (!Physics.Raycast(ray, out hit, direction.magnitude,layerMask_IgnorePlayer))
                            {
                                if (trace)
                                {
                                    Debug.DrawRay(tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up * offsetPlayerBalas.y, direction, Color.magenta);
                                    // Debug.Break pauses the editor so the drawn ray can be
                                    // inspected.
                                    Debug.Break();
                                }
                                return;
                            }
                            if (trace)
                            {
                                print("Enemigo " + hit.transform.name + " facilitado");
                            }
                            #endregion
                        }
                        else
                        {
                            if (trace)
                                print("No hay enemigos en la esfera");
                            return;
                        }
                    }
                    else//La esfera de casteo no ha hecho intersecciones, desplazarse hasta el punto de captura
                    {
                        if (trace)
                            print("No hay nada en la esfera");
                        // Stopping every coroutine also cancels a shot that is still turning
                        // toward its target.
                        StopAllCoroutines();//Detener movimiento del personaje hacia posición marcada
                        StartCoroutine(goTo(hit.point));
                        return;
                    }
                }                
                #endregion

                if (hit.transform.tag.Contains("enemigo"))//Disparar a enemigos
                {
                    #region Seteo de parámetros iniciales
                    Vector3 offsetTargetActual = offsetTarget;
                    Transform target = hit.transform;

                    // Auto mode picks by the target's remaining health: above 10 a bullet, 10 or
                    // less a missile, so 11 gives a bullet and 10 a missile. The target needs a
                    // healthClass component or this throws.
                    if (modoDisparo == ModoDisparo.auto)//Modo de ataque de balas automáticamente según la vida del target
                    {
                        if (target.GetComponent<healthClass>().health > 10)
                        {
                            tipoProyectil = TipoProyectil.bala;
                            TextoMunicion.text = "Munición: Bala";
                        }
                        else
                        {
                            tipoProyectil = TipoProyectil.misil;
                            TextoMunicion.text = "Munición: Misil";
                        }
                    }
                    // Exact tag match, unlike the substring checks elsewhere. Static enemies are
                    // aimed at their pivot with no offset.
                    if (target.CompareTag("enemigo_estatico"))
                    {
                        if (trace)
                            print("Enemigo estático detectado: " + hit.transform.name);
                        offsetTargetActual = Vector3.zero;
                    }
                    #endregion

                    if (tipoProyectil == TipoProyectil.bala)
                    {
                        // Cancels a walk in progress and any earlier shot still turning, which
                        // then never fires, so only the newest action runs.
                        StopAllCoroutines();//Detener movimiento del personaje si es que se está moviendo y todavía no llegó hasta el objetivo
                        StartCoroutine(dispararBala(target, offsetTargetActual));
                    }
                    else if (tipoProyectil == TipoProyectil.misil)
                    {
                        StopAllCoroutines();//Detener movimiento del personaje si es que se está moviendo y todavía no llegó hasta el objetivo
                        StartCoroutine(dispararMisil(target, offsetTargetActual));
                    }
                }

            }
            #endregion
        }
    }

    /// <summary>
    /// Corrutina de disparo de balas, alinea al personaje con el target antes de producir el disparo
    /// </summary>
    /// <param name="target"> Transform del target objetivo</param>
    /// <param name="offsetTarget"> Offset del target a enfocar</param>
    /// <returns></returns>
    IEnumerator dispararBala(Transform target, Vector3 offsetTarget)//Disparo de bala y lookAt al target, con lookAt previo antes de dispararle
    {
        Vector3 direction = target.position + (target.forward * offsetTarget.z + target.right * offsetTarget.x + target.up*offsetTarget.y) - (tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up * offsetPlayerBalas.y);
        Quaternion newDirection = Quaternion.LookRotation(direction);

        //rotar personaje mientras que la diferencia de ángulos entre él y el target es superior a threshold de precisión
        while (Mathf.Abs(Mathf.DeltaAngle(tr.eulerAngles.y, newDirection.eulerAngles.y)) > umbralPrecisionRotacion)
        {
            tr.rotation = Quaternion.RotateTowards(tr.rotation, Quaternion.Euler(0, newDirection.eulerAngles.y, 0), Time.deltaTime * rotationSpeed);
            // Waits one frame between rotation steps.
            yield return 0;
        }

        //lanzamiento de bala
        if (target != null)
        {
            #region Disparo de bala
            // Reached only if the target survived the turn; it must exist when the coroutine
            // starts, since direction uses it at once. The prefab is loaded by path from a
            // Resources folder on every shot and needs a Rigidbody and a TrailRenderer.
            GameObject bala = (GameObject)Instantiate(Resources.Load("Prefabs/Bala"), tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up *offsetPlayerBalas.y, Quaternion.identity);

            // Recomputed because the muzzle offset turns with the player, so the start point has
            // moved during the rotation.
            direction = target.position + target.forward * offsetTarget.z + target.right * offsetTarget.x + target.up * offsetTarget.y - (tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up * offsetPlayerBalas.y);


            if (trace)
            {
                Debug.DrawRay(tr.position + transform.forward * offsetPlayerBalas.z + transform.right * offsetPlayerBalas.x + transform.up * offsetPlayerBalas.y, direction, Color.green);
                Debug.Break();
            }

            // The impulse grows with distance because direction is not normalised. A target 10
            // units away with impulsoBala 10 gets an impulse of 100, twice that of one 5 units
            // away.
            bala.rigidbody.AddForce(direction * impulsoBala, ForceMode.Impulse);
            #endregion
            bala.GetComponent<TrailRenderer>().enabled = true;
        }
        else if (trace)
            print("target nulo");
    }

    /// <summary>
    /// Corrutina de disparo de misil, alinea al personaje con el target antes de producir el disparo
    /// </summary>
    /// <param name="target"> Transform del target objetivo</param>
    /// <param name="offsetTarget"> Offset del target a enfocar</param>
    /// <returns></returns>
    IEnumerator dispararMisil(Transform target, Vector3 offsetTarget)
    {
        Vector3 direction = target.position + target.forward * offsetTarget.z + target.right * offsetTarget.x + target.up * offsetTarget.y - (tr.position + transform.forward * offsetPlayerMisiles.z + transform.right * offsetPlayerMisiles.x + transform.up*offsetPlayerMisiles.y);
        Quaternion newDirection = Quaternion.LookRotation(direction);

        //rotar personaje mientras que la diferencia de ángulos entre él y el target es superior a threshold de precisión
        while (Mathf.Abs(Mathf.DeltaAngle(tr.eulerAngles.y, newDirection.eulerAngles.y)) > umbralPrecisionRotacion)
        {
            tr.rotation = Quaternion.RotateTowards(tr.rotation, Quaternion.Euler(0, newDirection.eulerAngles.y, 0), Time.deltaTime * rotationSpeed);
            yield return 0;
        }

        //lanzamiento de misil
        if (target != null)
        {
            // No force is applied here. The missile is only placed at its muzzle, 1 unit ahead by
            // default, and pointed at the aim point.
            GameObject misil = (GameObject)Instantiate(Resources.Load("Prefabs/Misil"), tr.position + transform.forward*offsetPlayerMisiles.z + transform.right*offsetPlayerMisiles.x + transform.up*offsetPlayerMisiles.y, Quaternion.identity);
            misil.transform.LookAt(target.position + target.forward * offsetTarget.z + target.right * offsetTarget.x + target.up * offsetTarget.y);

            if (trace)
            {
                Debug.DrawLine(tr.position + transform.forward * offsetPlayerMisiles.z + transform.right * offsetPlayerMisiles.x + transform.up * offsetPlayerMisiles.y, target.position + target.forward * offsetTarget.z + target.right * offsetTarget.x + target.up * offsetTarget.y, Color.blue);
                Debug.Break();
            }
            // The missile prefab needs a TrailRenderer on its first child.
            misil.transform.GetChild(0).gameObject.GetComponent<TrailRenderer>().enabled=true;
        }
        else if (trace)
            print("target nulo");
    }

    /// <summary>
    /// Método de interfaz gráfica, regenera la interfaz en cada frame, para mejorar rendimiento se utilizan llamadas en cada evento de ratón y tecladom, se ejecuta varias veces por frame
    /// </summary>
    private void OnGUI()
    {
        Event e = Event.current;
        // Each scroll event toggles the ammo once, whatever the scroll direction, and only in
        // manual mode. In auto mode the next shot sets it anyway.
        if (e.type == EventType.scrollWheel)//Cambiar la munición con el scroll del ratón, sólo si el modo de disparo del jugador está en manual
        {
            if (modoDisparo != ModoDisparo.auto)
            {
                if (tipoProyectil == TipoProyectil.bala)
                {
                    tipoProyectil = TipoProyectil.misil;
                    TextoMunicion.text = "Munición: Misil";                    
                }
                else
                {
                    tipoProyectil = TipoProyectil.bala;
                    TextoMunicion.text = "Munición: Bala";
                }
            }
        }

        if (playerState == PlayerState.death)
        {
            GUI.skin = gameGuiSkin;//Set GUI SKIN

            //Crear área de controles
            float w = Screen.width / 6;
            float h = Screen.height / 10;
            // The dialog is a sixth of the width and a tenth of the height, centred. On 1920×1080
            // that is 320×108 at (800, 486). Screen sizes are ints, so the divisions truncate.
            GUILayout.BeginArea(new Rect(Screen.width / 2-w/2, Screen.height / 2-h/2, w, h), "Has Muerto", gameGuiSkin.box);
            {
                //Crear botón aceptar y su acción
                if (GUILayout.Button("Aceptar", gameGuiSkin.button))
                {
                    // Application.Quit has no effect inside the editor.
                    Application.Quit();
                }
            }
            GUILayout.EndArea();
        }
    }
    /// <summary>
    /// Lookat mediante Slerp a una determinada coordenada, retorna cierto cuando el ángulo del player es similar al del vector direction pasado de parámetro.
    /// </summary>
    /// <param name="direction"> Vector3 de dirección</param>
    /// <returns> Boleano que devuelve cierto cuando el ángulo del player es similar al del vector direction pasado de parámetro</returns>
    bool LookThrough(Vector3 direction)
    {
        // One rotation step per call, yaw only, at rotationSpeed degrees per second. Returns true
        // once within 0.05 degrees.
        Quaternion newDirection = Quaternion.LookRotation(direction);
        if (Mathf.Abs(Mathf.DeltaAngle(tr.eulerAngles.y, newDirection.eulerAngles.y)) > umbralPrecisionRotacion)
        {
            tr.rotation = Quaternion.RotateTowards(tr.rotation, Quaternion.Euler(0, newDirection.eulerAngles.y, 0), Time.deltaTime * rotationSpeed);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Corrutina que se utiliza para desplazar al player hasta una determinada posición, nisiquiera al personaje no estar rotado hacia la coordenada designada
    /// </summary>
    /// <param name="position"> Vector3 de posición XYZ a la que se desreamos que llegue el personaje</param>
    /// <returns></returns>
    IEnumerator goTo(Vector3 position)
    {
        bool orientado=false;
        // Stops within 0.25 units of the goal, measured level with the player's pivot.
        while (new Vector3(position.x - tr.position.x, 0, position.z - tr.position.z).magnitude > umbralPrecisionDesplazamiento)
        {
            if (!orientado)
            {
                // Once aligned, turning stops until a new goal resets the flag.
                orientado = LookThrough(position -tr.position);
            }
            Vector3 direction = position - tr.position;
            direction= new Vector3(direction.x,0,direction.z);
            // The clamp caps the speed factor at 0.75 and keeps it at least 0.1. With
            // characterSpeed 5 that is 3.75 down to 0.5 units per second. Move goes through the
            // CharacterController, so colliders still block the walk.
            controller.Move(direction.normalized * characterSpeed * Time.deltaTime*Mathf.Clamp(direction.magnitude,0.1f,0.75f));
            yield return 0;
            
            // Checked after the yield. While Fire1 stays held, the goal follows whatever the
            // cursor points at, on any layer, every frame.
            if (Input.GetButton("Fire1"))
            {
                //Recoger vector de pulsación en la pantalla
                Vector3 raton = Input.mousePosition;
                
                //Convertir a coordenadas de vista
                Vector3 view = Camera.main.ScreenToViewportPoint(raton);

                // Sacar rayo de coordenadas de vista
                Ray ray = Camera.main.ViewportPointToRay(view);

                //Registrar impacto
                RaycastHit hit;

                //Recoger impacto del rayo
                if (Physics.Raycast(ray, out hit))
                {
                    position=hit.point;
                    // Resetting the flag makes the character turn toward the new goal.
                    orientado = false;
                }
            }
        }
    }

    /// <summary>
    /// Método para detección de colisiones: Si el player colisiona con un enemigo, el estado establecido se setea a DEATH, cambiando sustancialmente el comportamiento del player ya que ahora éste estará inmóvil e inexpugnable
    /// </summary>
    /// <param name="collider"> Collider que se ha detectado tras la colisión </param>
    private void OnTriggerEnter(Collider collider)
    {
        // Any tag containing enemigo kills. Nothing in this class sets the state back to live, so
        // afterwards only Escape and the dialog button respond.
        if(collider.transform.tag.Contains("enemigo"))
        {    
            playerState=PlayerState.death;
            StopAllCoroutines();//Detener el desplazamiento o disparo en curso
            
        }
    }
}

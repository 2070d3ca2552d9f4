/*
 * Patrols a NavMeshAgent through Points in a cycle. Update hands it the next point whenever it
 * gets within stopping distance. Attack instead chases the player and, once within stopping
 * distance, plays the attack animation and starts a repeating damage timer. The shouldAttack latch
 * ensures that attack starts only once.
 */
using UnityEngine;
using System.Collections;

public class Waypoints : MonoBehaviour
{
    public float distance;
    public Transform[] Points;
    private int DestinationPoint;
    UnityEngine.NavMeshAgent agent;
    private Transform player;
    private Transform MyTransform;
    GameManager gamemanager;
    public Animation Anims;
    public bool shouldAttack;
    public float damageWait;
    public float doDamage;
    void Start()
    {
        Anims = GetComponent<Animation>();
        if (GameObject.FindWithTag("GameManager"))
        {
            gamemanager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
        }
     
        agent = this.GetComponent<UnityEngine.NavMeshAgent>();
        Anims.Play("Walk");
        agent.speed = 2.5f;
        // With autoBraking off, the agent does not slow down on each point before Update picks the
        // next one.
        agent.autoBraking = false;
        player = GameObject.FindWithTag("Player").transform;
        MyTransform = this.gameObject.transform;
        GoToNext();
        shouldAttack = false;
    }
    void Update()
    {
        // This is true once the agent's path is ready and it is close enough, so the next point is
        // set before it would stop.
        if (!agent.pathPending && agent.remainingDistance <= agent.stoppingDistance)
        {
            Debug.Log("remaning distance"+agent.remainingDistance);
            GoToNext();
        }
    }
   
  
    public void GoToNext()
    {
        if (Points.Length == 0)
            return;
       
        agent.destination = Points[DestinationPoint].position;
     
        // The index wraps, so with 3 points the destinations go 0, 1, 2, 0.
        DestinationPoint = (DestinationPoint + 1) % Points.Length;
    }
    public void Attack() {
        distance = Vector3.Distance(player.position, MyTransform.position);
        // After the latch is set, later calls only log.
        if (distance < agent.stoppingDistance && !shouldAttack) // size corresponds to desired distance
        {

            Debug.Log("way point attack on player");
            // Attack
            Anims.Play("Attack Jump");
            Anims.wrapMode = WrapMode.Loop;
            DamagePlayer();
            shouldAttack = true;
            Debug.Log("Is Wolf Reacched at Player");
        }
        else if (!shouldAttack)
        {

            // Chasing replaces the current patrol destination with the player's position.
            agent.SetDestination(player.position); // Move to player

            Anims.Play("Run Fast");
            agent.speed = 2.5f;
            Debug.Log("Wolf Reacching at Player");
        }

        Debug.Log("way point update function");
    }
    public void DamagePlayer() {
        StartCoroutine(damage());
    }
    /// <summary>
    /// Each wait of damageWait ends by starting a fresh coroutine. The cycle repeats for as long as
    /// this behaviour keeps running coroutines.
    /// </summary>
    IEnumerator damage() {
        yield return new WaitForSeconds(damageWait);
        DamagePlayer();
    }
}

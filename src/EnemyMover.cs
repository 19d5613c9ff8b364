/*
 * Drives one enemy: each frame it steers toward a target point and, depending on Kind, walks the
 * waypoint path, fights the hero, hits the nearest tower, or charges an electric heat attack.
 * Start caches speed and fills six waypoint slots from scene objects. Update lets the Kind branch
 * set target through GoToTarget, Search, FightToHero or FightToTower, then advances the waypoint
 * index and turns target into velocity and rotation. CanFightMelee and CanHitTower set the shared
 * CanCatch flag, which the fight methods read to decide whether to keep moving or stop and strike
 * on a timer.
 */
using UnityEngine;

[System.Serializable]
public class EnemyMover : MonoBehaviour
{
	/// <summary>
	/// When true, Start fills the waypoints and Update advances along them; when false, both the
	/// waypoint lookup and the path check are skipped.
	/// </summary>
	public bool haveToFindCastle = true;
	public float speed = 1.5f;
    /// <summary>
    /// When currentWaypoint reaches this value, Kamikazen runs.
    /// </summary>
    public int MaxWayPoint = 6;
    /// <summary>
    /// Distance at which the current waypoint counts as reached.
    /// </summary>
    public float NearDistance = 1.0f;
    /// <summary>
    /// Multiplier on deltaTime for the Slerp turn, so a larger value turns faster.
    /// </summary>
    public float Rspeed = .5f;
    /// <summary>
    /// Selects the behaviour branch in Update and the damage rule in HitPlayer, and Kind 0 also
    /// uses a different near range in CanFightMelee.
    /// </summary>
    public int Kind = 0;
    public Transform[] waypoint;
    /// <summary>
    /// Seconds that must pass between hits while the enemy stands inside near range.
    /// </summary>
    public float hitTimeFrame = 5;
    public Transform BloodPose;
    public Transform BloodObject;
    public Transform BloodElectricObject;
    public GameObject HeatSync;
    public Transform LeftEye;
    public Transform RightEye;
    /// <summary>
    /// The speed captured in Start, restored when Kind 1 resumes after being halted.
    /// </summary>
    float tempSpeed;
    Quaternion targetRotation = new Quaternion(0, 0, 0, 0);
    /// <summary>
    /// Picks the waypoint name set in Start (0 for plain names, 1 for names ending in B). Nothing
    /// in this class changes it, so Start uses the first set.
    /// </summary>
    int MasterWay = 0;
    int currentWaypoint = 0;
    bool loop = true;
    /// <summary>
    /// Seconds the hero has stayed within 2 units; it drives both the aura scale and the hit timing
    /// in Heat.
    /// </summary>
    float HeatTimer = 0;
    Vector3 velocity;
    Vector3 lookatTarget;
    Vector3 target;
    bool CanCatch = false;
    float hitTimer = 0;
    Vector3 TempPosition;
    /// <summary>
    /// Distance moved since the last frame times 1000, set by GetSpeed; Search treats a value under
    /// 1 as standing still.
    /// </summary>
    float MoveSpeed = 0;
    float ClosestDistance = 0;
    float GetSpeedTimer = 0;
    /// <summary>
    /// Time spent in the current look state, reset on every state change.
    /// </summary>
    float StateTimer = 0;
    /// <summary>
    /// 0 follows the normal target, while 1 and 2 steer toward a stored right or left eye point.
    /// </summary>
    int state = 0;
    /// <summary>
    /// Alternates between 1 and 2, so successive look-arounds swap sides.
    /// </summary>
    int lastState = 1;
    bool leftOrRight = false;
    GameObject GuiPlusBlood = null;
    /// <summary>
    /// The eye position captured at the moment of a state switch; it does not follow the eye
    /// afterwards.
    /// </summary>
    Vector3 TempEye = new Vector3(0, 0, 0);
    Vector3 moveDirection;

    public void Start()
    {

        // Cached so Kind 1 can set speed to zero while waiting and get it back later.
        tempSpeed = speed;

        if (!GuiPlusBlood)
            GuiPlusBlood = GameObject.Find("Gui Plus Blood");

        if (haveToFindCastle)
        {

            if (MasterWay == 0)
            {
                // The waypoint array must already have at least six slots, which are filled in
                // path order from objects found by name.
                waypoint[0] = GameObject.Find("Way Point 1").transform;
                waypoint[1] = GameObject.Find("Way Point 2").transform;
                waypoint[2] = GameObject.Find("Way Point 3").transform;
                waypoint[3] = GameObject.Find("Way Point 4").transform;
                waypoint[4] = GameObject.Find("Way Point 5").transform;
                waypoint[5] = GameObject.Find("Way Point 6").transform;
            }

            if (MasterWay == 1)
            {
                waypoint[0] = GameObject.Find("Way Point 1B").transform;
                waypoint[1] = GameObject.Find("Way Point 2B").transform;
                waypoint[2] = GameObject.Find("Way Point 3B").transform;
                waypoint[3] = GameObject.Find("Way Point 4B").transform;
                waypoint[4] = GameObject.Find("Way Point 5B").transform;
                waypoint[5] = GameObject.Find("Way Point 6B").transform;
            }

        }


    }//start



    public void Update()
    {



        switch (Kind)
        {
            case 0: //jze

                if (haveToFindCastle)
                {
                    GoToTarget();
                    Search();
                    Heat();

                }
                else
                {

                    if (CanFightMelee())
                        FightToHero();
                    Heat();

                }

                break;

            case 1: //ghul melee

                // A Kind 1 enemy that is not on the path and has no hero in range turns toward
                // BloodPose at ground level and stands still by zeroing speed.
                if (!haveToFindCastle && !CanFightMelee())
                {
                    target = new Vector3(BloodPose.position.x, 0, BloodPose.position.z);
                    speed = 0;
                }
                else
                {

                    // Speed is restored before either branch, so a Kind 1 that was halted moves
                    // again once the hero comes into range.
                    speed = tempSpeed;

                    if (CanFightMelee())
                        FightToHero();
                    else
                    {
                        GoToTarget();
                        Search();
                    }
                }

                break;

            case 2: //ghul gun

                GoToTarget();
                Search();
                break;

            case 3: //ghul hitman

                if (CanHitTower())
                    FightToTower();
                else
                {
                    GoToTarget();
                    Search();
                }

                break;

            // The boss only follows its target and never runs Search, so it never looks around.
            case 4: //ghul world boss

                GoToTarget();

                break;

            case 5: //smart

                if (CanFightMelee())
                    FightToHero();
                else
                {
                    GoToTarget();
                    Search();
                }

                break;
        }

        if (haveToFindCastle)
        {


            // Within NearDistance of the current waypoint, the index steps forward. For example,
            // with MaxWayPoint 6, reaching index 5 steps to 6 and calls Kamikazen in the same
            // frame.
            if (Vector3.Distance(transform.position, waypoint[currentWaypoint].position) < NearDistance)
            {

                if (currentWaypoint < MaxWayPoint)
                    currentWaypoint++;

                if (currentWaypoint == MaxWayPoint)
                {
                    Kamikazen();
                }

            }

        }



        // Must run once per frame for MoveSpeed to mean per-frame movement.
        GetSpeed();

        // Applies the velocity computed on the previous frame, then computes the next one from the
        // current target, so movement trails a target change by one frame.
        rigidbody.velocity = velocity;
        moveDirection = target - transform.position;
        velocity = moveDirection.normalized * speed;
        // The look point is flattened to the enemy's own height, so the rotation only turns about
        // the vertical axis.
        lookatTarget = new Vector3(target.x, transform.position.y, target.z);
        targetRotation = Quaternion.LookRotation(lookatTarget - transform.position, Vector3.up);

        // Slerping by a fraction each frame eases the turn instead of snapping to face the target.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * Rspeed);


        // Height is pinned to 0.5 every frame regardless of physics.
        Vector3 newPosition = transform.position;
        newPosition.y = .5f;
        transform.position = newPosition;





    }//update




    public void GoIdle()
    {
        target = Vector3.zero;
    }

    /// <summary>
    /// After 2 to 3 seconds in state 0 while nearly still, switches to the next eye state for about
    /// one second and then returns to 0. For example, at StateTimer 2.4 with MoveSpeed 0.5,
    /// lastState goes from 1 to 2 and the target becomes the LeftEye point.
    /// </summary>
    public void Search()
    {

        // Drawn again on every call, so the threshold varies between 2 and 3 from frame to frame.
        float RndTime = 2 + Random.value;

        if (state == 0 && StateTimer > RndTime && MoveSpeed < 1.0f)
        {

            lastState++;
            if (lastState > 2)
                lastState = 1;

            state = lastState;
            StateTimer = 0;
            if (state == 1)
                TempEye = RightEye.position;
            if (state == 2)
                TempEye = LeftEye.position;


        }

        

        if (state > 0 && StateTimer > 1)
        {
            state = 0;
            StateTimer = 0;
        }

        StateTimer += Time.deltaTime;



    }//search


    /// <summary>
    /// Returns movement per frame rather than per second, so it depends on frame time. For example,
    /// 0.0005 units in one frame gives 0.5, which is under Search's threshold of 1.
    /// </summary>
    public void GetSpeed()
    {

        MoveSpeed = Vector3.Distance(TempPosition, transform.position) * 1000;
        TempPosition = transform.position;

    }//getspeed



    /// <summary>
    /// In an eye state the target is the stored eye point. In state 0 it is the current waypoint,
    /// or the enemy's own position, which halts it, when it is not walking the path.
    /// </summary>
    public void GoToTarget()
    {

        if (state == 1)
            target = TempEye;

        if (state == 2)
            target = TempEye;

        if (state == 0)
        {

            if (haveToFindCastle)
                target = waypoint[currentWaypoint].position;
            else
                target = transform.position;
        }


    }//gotonext

    public void FightToHero()
    {

        if (!GameState.HeroIsAlive)
            return;


        target = GameState.HeroObject.transform.position;

        // CanCatch is set by CanFightMelee or CanHitTower. It means the target is still outside
        // near range, so the enemy keeps moving. Inside near range it stops, and a hit lands every
        // hitTimeFrame seconds.
        if (CanCatch)
            rigidbody.velocity = velocity;
        else
        {
            rigidbody.velocity = Vector3.zero;
            hitTimer += Time.deltaTime;

            if (hitTimer > hitTimeFrame)
            {
                HitPlayer();
                hitTimer = 0;
            }
        }
        targetRotation = Quaternion.LookRotation(GameState.HeroObject.transform.position - transform.position, Vector3.up);

    }//fight to hero fight


    public void FightToTower()
    {


        // FindClosestTower returns null when no tower exists. Kind 3 only gets here after
        // CanHitTower has checked that one does.
        target = FindClosestTower().transform.position;



        if (CanCatch)
            rigidbody.velocity = velocity;
        else
        {
            rigidbody.velocity = Vector3.zero;
            hitTimer += Time.deltaTime;

            if (hitTimer > hitTimeFrame)
            {
                HitTower();
                hitTimer = 0;
            }
        }

        targetRotation = Quaternion.LookRotation(FindClosestTower().transform.position - transform.position, Vector3.up);

    }//fight to tower fight



    /// <summary>
    /// Kind 0 deals no melee hits. Other kinds spawn blood at BloodPose and subtract ghul melee
    /// power minus armor, using smart melee power instead for Kind 5, with damage clamped at 0. For
    /// example, power 20 against armor 25 deals 0.
    /// </summary>
    public void HitPlayer()
    {

        if (Kind == 0)
            return;


        Instantiate(BloodObject, BloodPose.position, Quaternion.identity);

        float HeroDamage = GameState.GhulMeleePower - GameState.ItemArmor;

        if (Kind == 5)
            HeroDamage = GameState.SmartMeleePower - GameState.ItemArmor;

        if (HeroDamage < 0)
            HeroDamage = 0;

        GameState.HeroObject.GetComponent<Damage>().Health = GameState.HeroObject.GetComponent<Damage>().Health - HeroDamage;


        GuiPlusBlood.GetComponent<ShowScore>().show = true;


    }//hitplayer




    public void HitTower()
    {


        // The nearest tower loses a fixed 150 health per hit.
        FindClosestTower().GetComponent<Damage>().Health = FindClosestTower().GetComponent<Damage>().Health - 150;

    }//hit tower



    /// <summary>
    /// Returns true when the hero is alive and inside the far range, and sets CanCatch when the
    /// hero is still beyond near range; Kind 0 uses the gun enemy's near range. For example, with
    /// far 10, near 2 and distance 5, it returns true with CanCatch true, so FightToHero keeps
    /// moving.
    /// </summary>
    public bool CanFightMelee()
    {

        if (!GameState.HeroIsAlive)
            return false;

        if (Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < GameState.GhulMeleeFaarRange)
        {
            float MeleeNearRange = GameState.GhulMeleeNearRange;




            if (Kind == 0)
                MeleeNearRange = GameState.GunEnemyNearRange;




            if (Vector3.Distance(transform.position, GameState.HeroObject.transform.position) > MeleeNearRange)
                CanCatch = true;
            else
                CanCatch = false;



            return true;
        }
        else
            return false;






    }//canfightmelee


    /// <summary>
    /// Works like CanFightMelee but against the nearest object tagged towerBase and the tower fight
    /// ranges, and returns false when no tower exists.
    /// </summary>
    public bool CanHitTower()
    {

        if (!FindClosestTower())
            return false;


        if (Vector3.Distance(transform.position, FindClosestTower().transform.position) < GameState.GhulTowerFightFaarRange)
        {




            if (Vector3.Distance(transform.position, FindClosestTower().transform.position) > GameState.GhulTowerFightNearRange)
                CanCatch = true;
            else
                CanCatch = false;





            return true;
        }
        else
            return false;






    }//can hit tower



    /// <summary>
    /// Subtracts the enemy's remaining health from castle life, truncated to an int, clears the
    /// diamond reward, sets health to -1 and flags the castle blood display. For example, castle
    /// 100 and health 35.5 give 64.
    /// </summary>
    public void Kamikazen()
    {

        GameState.CastelLife = (int)(GameState.CastelLife - gameObject.GetComponent<Damage>().Health);
        gameObject.GetComponent<Damage>().CanGiveDimond = 0;
        gameObject.GetComponent<Damage>().Health = -1;

        GameObject GuiPlusCastelBlood = GameObject.Find("Gui Plus Castel Blood");
        GuiPlusCastelBlood.GetComponent<ShowScore>().show = true;



    }//kamikazen


    /// <summary>
    /// While the hero stays within 2 units, shows HeatSync and scales it to three times the timer.
    /// After 2.9 seconds it deals enemy melee power minus armor, clamped at 0, spawns both blood
    /// effects at height 2.5 above the hero, and restarts the timer. Moving out of range hides the
    /// aura and resets the timer.
    /// </summary>
    public void Heat()
    {

        // Any missing reference or a dead hero returns early, which leaves HeatTimer and the aura
        // as they were.
        if (!GameState.HeroObject)
            return;
        if (!HeatSync)
            return;
        if (!GameState.HeroIsAlive)
            return;
        if (!BloodElectricObject)
            return;
        if (!BloodObject)
            return;

        if (Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < 2.0f)
        {
            HeatSync.renderer.enabled = true;
            HeatTimer += Time.deltaTime;
        }
        else
        {
            HeatSync.renderer.enabled = false;
            HeatTimer = 0.0f;
        }

        // At the moment of a hit the scale is about 8.7, which is 2.9 times 3.
        float HeatScale = HeatTimer * 3;
        HeatSync.transform.localScale = new Vector3(HeatScale, HeatScale, HeatScale);

        if (HeatTimer > 2.9f)
        {
            float DamageAmount = GameState.EnemyMeleePower - GameState.ItemArmor;

            if (DamageAmount < 0)
                DamageAmount = 0;

            GameState.HeroObject.GetComponent<Damage>().Health = GameState.HeroObject.GetComponent<Damage>().Health - DamageAmount;

            Vector3 bloodPosition = new Vector3(GameState.HeroObject.transform.position.x, 2.5f, GameState.HeroObject.transform.position.z);

            Instantiate(BloodElectricObject, bloodPosition, Quaternion.identity);
            Instantiate(BloodObject, bloodPosition, Quaternion.identity);

            GuiPlusBlood.GetComponent<ShowScore>().show = true;

            HeatTimer = 0;
        }

    }//heat




    /// <summary>
    /// Scans every object tagged towerBase and keeps the one with the smallest squared distance,
    /// which avoids square roots. With no towers it returns null and leaves Infinity in
    /// ClosestDistance.
    /// </summary>
    public GameObject FindClosestTower()
    {

        GameObject[] Towers = GameObject.FindGameObjectsWithTag("towerBase");

        float Distance = Mathf.Infinity;
        Vector3 position = transform.position;
        GameObject ClosestTarget = null;

        foreach (GameObject obj in Towers)
        {
            Vector3 diff = obj.transform.position - position;

            float curDistance = diff.sqrMagnitude;
            if (curDistance < Distance)
            {
                ClosestTarget = obj;
                Distance = curDistance;
            }
        }

        // This stores the squared distance, not the plain distance.
        ClosestDistance = Distance;

        return ClosestTarget;

    }//find closest tower
}//class

/// <summary>
/// Drives the player's car in an endless highway game and spawns what lies ahead of it. Awake keeps
/// only the object whose name matches the selected car. Start then sets per-car speed limits and
/// steering, caches three track segments, and builds pools of ten inactive instances of each of six
/// traffic kinds. Every frame, Update works out engine RPM and gear, applies drive and brake torque
/// up to GameControl's speed cap, and steers. It also moves the passed track segment ahead and,
/// once the car has covered enough distance, starts placeVehicles, placeCoins or placeNOS to put
/// objects further up the road. Collisions use up GameControl.life with a three-second cooldown
/// unless the NOS shield (Guard) is on, and CurrentSpeed, Guard, BrakeReverse, time and the
/// opposite-lane positions are public statics.
/// </summary>
[System.Serializable]
public class PlayerCar_Script:UnityEngine.MonoBehaviour {
    /// <summary>
    /// Front wheels: engine RPM is the average of both, and both always receive the same torque,
    /// brake and steer values.
    /// </summary>
    public UnityEngine.WheelCollider FrontRightWheel;
    public UnityEngine.WheelCollider FrontLeftWheel;
    /// <summary>
    /// Indexed by CurrentGear. A higher ratio gives more engine RPM per wheel rpm and less drive
    /// torque (EngineTorque / ratio).
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque=1000;
    public float MaxEngineRPM=6000;
    public float MinEngineRPM=3000;
    /// <summary>
    /// Recomputed each Update as the average front-wheel rpm times the current gear ratio; wheels
    /// at 100 and 120 rpm with ratio 4 give 440.
    /// </summary>
    private float EngineRPM;
    private UnityEngine.Transform _transform;
    /// <summary>
    /// Rigidbody speed, truncated to a whole number each Update; used for the speed cap, steering,
    /// traffic spacing and scoring.
    /// </summary>
    [System.NonSerialized]
    public static int CurrentSpeed;
    private int PrevSpeed;
    public UnityEngine.AudioClip au_bikeSound;
    public UnityEngine.AudioClip au_crashSound;
    public UnityEngine.GameObject LifeGuard;
    /// <summary>
    /// True for the first five seconds after a NOS pickup; while it is set, OnCollisionEnter costs
    /// no life.
    /// </summary>
    [System.NonSerialized]
    public static bool Guard;
    private UnityEngine.GameObject HighwayTrack1;
    private UnityEngine.GameObject HighwayTrack2;
    private UnityEngine.GameObject HighwayTrack3;
    /// <summary>
    /// After a recycle only one of these flags is set, so the segment just used as an anchor isn't
    /// moved again on every frame the car spends in its 100..150 window.
    /// </summary>
    private bool Track1Placed;
    private bool Track2Placed;
    private bool Track3Placed;
    public UnityEngine.Transform Car1Model;
    public UnityEngine.Transform Car1oppModel;
    public UnityEngine.Transform Car2Model;
    public UnityEngine.Transform Car2oppModel;
    public UnityEngine.Transform TruckModel;
    public UnityEngine.Transform TruckoppModel;
    /// <summary>
    /// Object pools of traffic vehicles, filled in Start and reused round-robin by placeVehicles.
    /// </summary>
    UnityEngine.Transform[] Car1Instances;
    UnityEngine.Transform[] Car1oppInstances;
    UnityEngine.Transform[] Car2Instances;
    UnityEngine.Transform[] Car2oppInstances;
    UnityEngine.Transform[] TruckInstances;
    UnityEngine.Transform[] TruckoppInstances;
    /// <summary>
    /// Cached AI components, parallel by index to the instance arrays above.
    /// </summary>
    Car1AIScript[] Car1InstanceScripts;
    Car1oppAIScript[] Car1oppInstanceScripts;
    Car2AIScript[] Car2InstanceScripts;
    Car2oppAIScript[] Car2oppInstanceScripts;
    TruckAIScript[] TruckInstanceScripts;
    TruckoppAIScript[] TruckoppInstanceScripts;
    /// <summary>
    /// Pool size per vehicle kind. Counters wrap to 0 on reaching it, so the eleventh vehicle of a
    /// kind reuses the first instance.
    /// </summary>
    private int numOfObjects=10;
    private int car1Count;
    private int car2Count;
    private int truckCount;
    /// <summary>
    /// Truncated z of the car at the last traffic, coin and NOS placement; Update measures the
    /// distance travelled from these.
    /// </summary>
    private int startPosition;
    private int startPosForCoins;
    private int startPosForNOS;
    private int disForCars;
    private int disForSideCars;
    /// <summary>
    /// Distance ahead of the car where the next traffic vehicle is placed; Update recomputes it
    /// from speed before each placement.
    /// </summary>
    private int GapBetweenCars=100;
    private float IncreaseInGap;
    /// <summary>
    /// Lane x positions; the defaults are overwritten in Start with GameControl's values.
    /// </summary>
    private float TruckPosRight=-68;
    private float TruckPosLeft=-88;
    private float TruckPosCenter=-78;
    [System.NonSerialized]
    public static float TruckoppPosRight=-29;
    [System.NonSerialized]
    public static float TruckoppPosLeft=-37;
    [System.NonSerialized]
    public static float TruckoppPosCenter=-47;
    private float CarPosRight=-68;
    private float CarPosLeft=-88;
    private float CarPosCenter=-78;
    [System.NonSerialized]
    public static float CaroppPosRight=-29;
    [System.NonSerialized]
    public static float CaroppPosLeft=-37;
    [System.NonSerialized]
    public static float CaroppPosCenter=-47;
    [System.NonSerialized]
    public static bool BrakeReverse;
    private float TruckPosY;
    private float CarPosY;
    public PlayerCars PlayerCar;
    public UnityEngine.Transform CoinsPyramid;
    private float coinsYPos=0.272608800F;
    private float bridgePos;
    private UnityEngine.Transform NitroBoostTm;
    private UnityEngine.Transform NosBoostTm;
    /// <summary>
    /// Time.time at which the current NOS shield started; NosTimeNoted makes sure it is recorded
    /// only once per pickup.
    /// </summary>
    private float NosCollectionTime;
    private bool NosTimeNoted;
    private float CenterOfMassValue;
    private float steerSensitivity=3;
    /// <summary>
    /// With 1/60 and 5 seconds, LowPassFilterFactor is 1/300, about 0.0033.
    /// </summary>
    private float AccelerometerUpdateInterval=1.0f/60.0f;
    private float LowPassKernelWidthInSeconds=5.0f;
    private float LowPassFilterFactor;
    private UnityEngine.Vector3 lowPassValue=UnityEngine.Vector3.zero;
    /// <summary>
    /// Seconds since the last counted hit. It starts at 0, so hits during the first three seconds
    /// don't count.
    /// </summary>
    private float timer;
    private float timer_delay=3;
    /// <summary>
    /// Seconds left in a TimeTrial race, counted down by Update.
    /// </summary>
    [System.NonSerialized]
    public static float time;
	
    public float timeMax=100;
    /// <summary>
    /// Countdown that starts once dest is set by a hit on this car's Collider2; when it runs out,
    /// Update resets the rotation.
    /// </summary>
    public float destroytimer=3.0F;
    public bool dest=false;
    public float lowPassFactor=0.8f;
    public bool init=true;
    [System.NonSerialized]
    public static float progress=5.0F;
    /// <summary>
    /// Done here because a C# instance field initializer cannot refer to other instance fields.
    /// </summary>
    public PlayerCar_Script() {
        LowPassFilterFactor=AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
    }
    /// <summary>
    /// Disables this object unless its name equals GameControl.PlayerCar, and mirrors the volume
    /// setting onto the global AudioListener pause.
    /// </summary>
    public virtual void  Awake() {
        if(this.gameObject.name != GameControl.PlayerCar)
        {
          this.gameObject.SetActive(false);   

        }
       
        if (!GameControl.GetInstance().VolumeOn)
            UnityEngine.AudioListener.pause = true;            
        else
            UnityEngine.AudioListener.pause = false;
        // Cached for placeVehicles, which reads the car's z when placing traffic.
        _transform = (this.transform);
    }
    /// <summary>
    /// Unity runs this once before the first Update on an active component; every later method
    /// relies on the objects found and created here.
    /// </summary>
    public virtual void  Start() {
    	AdsManager.ShowBanner();
        
		// Starts the TimeTrial clock full.
		time=timeMax;
        // Child effect that is shown only while boosted; Update toggles it.
        NosBoostTm=this.transform.Find("NosBoost");
        NosBoostTm.active=false;
        // Per-car tuning. A name that matches none of the four branches leaves steerSensitivity at
        // 3, skips SetSpeedLimits and leaves PlayerCar unchanged.
        if(GameControl.PlayerCar=="FerrariEnzo") {
            GameControl.GetInstance().SetSpeedLimits (120, 180);
            PlayerCar=PlayerCars.FERRARIENZO;
            CenterOfMassValue=0;
            steerSensitivity=1.0F;
        }
        else if(GameControl.PlayerCar=="Murcilago") {
            GameControl.GetInstance().SetSpeedLimits (150, 200);
            PlayerCar=PlayerCars.MURCILAGO;
            CenterOfMassValue=0;
            steerSensitivity=1.25F;
        }
        else if(GameControl.PlayerCar=="RoadStream") {
            GameControl.GetInstance().SetSpeedLimits (180, 220);
            PlayerCar=PlayerCars.ROADSTREAM;
            CenterOfMassValue=0;
            steerSensitivity=1.5F;
        }
        else if(GameControl.PlayerCar=="RoadRunner") {
            GameControl.GetInstance().SetSpeedLimits (200, 220);
            PlayerCar=PlayerCars.ROADRUNNER;
            CenterOfMassValue=0;
            steerSensitivity=1.5F;
        }
        // Center of mass is shifted 0.2 along x; y is CenterOfMassValue, which is 0 for all four
        // cars.
        this.rigidbody.centerOfMass=new UnityEngine.Vector3(0.200F, CenterOfMassValue, 0);
        // The three road segments that SetTracks moves in turn.
        HighwayTrack1=UnityEngine.GameObject.Find("TrackDesert");
        HighwayTrack2=UnityEngine.GameObject.Find("TrackSnow");
        HighwayTrack3=UnityEngine.GameObject.Find("TrackGrass");
        // All three distance baselines start at the car's starting z, so the first placements
        // happen only after the car has moved.
        startPosition=((int)(this.transform.position.z));
        startPosForCoins=((int)(this.transform.position.z));
        startPosForNOS=((int)(this.transform.position.z));
        UnityEngine.GameObject ResizePivot=UnityEngine.GameObject.Find("TrackDesert");
        bridgePos=ResizePivot.transform.FindChild("Colliders/RoadCollider").transform.position.x;
        GameControl.GetInstance().isCrashed=false;
        // Seeds the filter with the current reading so it doesn't start from zero.
        lowPassValue=UnityEngine.Input.acceleration;
        // Lane positions come from GameControl; the static opposite-lane fields are overwritten
        // here too.
        TruckPosRight=GameControl.TruckPosRight;
        TruckPosLeft=GameControl.TruckPosLeft;
        TruckPosCenter=GameControl.TruckPosCenter;
        TruckoppPosRight=GameControl.TruckoppPosRight;
        TruckoppPosLeft=GameControl.TruckoppPosLeft;
        TruckoppPosCenter=GameControl.TruckoppPosCenter;
        CarPosRight=GameControl.CarPosRight;
        CarPosLeft=GameControl.CarPosLeft;
        CarPosCenter=GameControl.CarPosCenter;
        CaroppPosRight=GameControl.CaroppPosRight;
        CaroppPosLeft=GameControl.CaroppPosLeft;
        CaroppPosCenter=GameControl.CaroppPosCenter;
        TruckPosY=GameControl.TruckPosY;
        CarPosY=GameControl.CarPosY;
        Car1Instances=new UnityEngine.Transform[numOfObjects];
        Car1oppInstances=new UnityEngine.Transform[numOfObjects];
        Car2Instances=new UnityEngine.Transform[numOfObjects];
        Car2oppInstances=new UnityEngine.Transform[numOfObjects];
        TruckInstances=new UnityEngine.Transform[numOfObjects];
        TruckoppInstances=new UnityEngine.Transform[numOfObjects];
        Car1InstanceScripts=new Car1AIScript[numOfObjects];
        Car1oppInstanceScripts=new Car1oppAIScript[numOfObjects];
        Car2InstanceScripts=new Car2AIScript[numOfObjects];
        Car2oppInstanceScripts=new Car2oppAIScript[numOfObjects];
        TruckInstanceScripts=new TruckAIScript[numOfObjects];
        TruckoppInstanceScripts=new TruckoppAIScript[numOfObjects];
        // Each pass creates one instance of each of the six kinds (60 in total), caches its AI
        // script and deactivates it. placeVehicles only moves instances and calls setPosition on
        // them.
        for (int i=0; (i<numOfObjects); i++) {
            Car1Instances[i]=((UnityEngine.Transform)(UnityEngine.Object.Instantiate(this.Car1Model, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
            Car1oppInstances [i] = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(this.Car1oppModel, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
            Car2Instances [i] = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(this.Car2Model, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
            Car2oppInstances [i] = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(this.Car2oppModel, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity)));
            // Trucks are created at the right-hand lane x; the others are created at the origin.
            TruckInstances [i] = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(this.TruckModel, new UnityEngine.Vector3(TruckPosRight, TruckPosY, 0), UnityEngine.Quaternion.identity)));
            TruckoppInstances[i]=((UnityEngine.Transform)(UnityEngine.Object.Instantiate(this.TruckoppModel, new UnityEngine.Vector3(TruckoppPosRight, TruckPosY, 0), UnityEngine.Quaternion.identity)));
            // Looked up by type name and cast; the cast needs each model to carry its matching
            // script.
            Car1InstanceScripts [i] = (Car1AIScript)Car1Instances[i].GetComponent("Car1AIScript");
            Car1oppInstanceScripts [i] = (Car1oppAIScript)Car1oppInstances[i].GetComponent("Car1oppAIScript");
            Car2InstanceScripts [i] = (Car2AIScript)Car2Instances[i].GetComponent("Car2AIScript");
            Car2oppInstanceScripts [i] = (Car2oppAIScript)Car2oppInstances[i].GetComponent("Car2oppAIScript");
            TruckInstanceScripts [i] = (TruckAIScript)TruckInstances[i].GetComponent("TruckAIScript");
            TruckoppInstanceScripts [i] = (TruckoppAIScript)TruckoppInstances[i].GetComponent("TruckoppAIScript");
            Car1Instances[i].gameObject.SetActive(false);
            Car1oppInstances[i].gameObject.SetActive(false);
            Car2Instances[i].gameObject.SetActive(false);
            Car2oppInstances[i].gameObject.SetActive(false);
            TruckInstances[i].gameObject.SetActive(false);
            TruckoppInstances[i].gameObject.SetActive(false);
		
        }
        // Shared coin and nitro objects that placeCoins and placeNOS move up the road.
        CoinsPyramid=UnityEngine.GameObject.Find ("CoinPyramid").transform;
        NitroBoostTm=UnityEngine.GameObject.Find("Nitro").transform;
    }
    /// <summary>
    /// Each call moves the stored value 1/300 of the way toward the current accelerometer reading.
    /// </summary>
    public virtual UnityEngine.Vector3 LowPassFilterAccelerometer() {
        this.lowPassValue = UnityEngine.Vector3.Lerp(this.lowPassValue, UnityEngine.Input.acceleration, this.LowPassFilterFactor);
        return this.lowPassValue;
    }
    /// <summary>
    /// Per axis the result is factor*target + (1-factor)*buffer. Target x 1, buffer x 0 and factor
    /// 0.8 give 0.8; with init true the buffer is replaced by the target, so the result equals the
    /// target.
    /// </summary>
    public virtual UnityEngine.Vector3 lowPassFilter(UnityEngine.Vector3 targetValue, UnityEngine.Vector3 intermediateValueBuf, float factor, bool init) {
        UnityEngine.Vector3 ret = default (UnityEngine.Vector3);
        if (init) intermediateValueBuf = targetValue;
        ret.x = (targetValue.x * factor + intermediateValueBuf.x * (1 - factor));
        ret.y = (targetValue.y * factor + intermediateValueBuf.y * (1 - factor));
        ret.z = (targetValue.z * factor + intermediateValueBuf.z * (1 - factor));
        intermediateValueBuf = ret;
        return ret;
    }
    /// <summary>
    /// Per-frame step. Gears come before torque, and SteerCar runs after the torque is set, because
    /// it scales motorTorque.
    /// </summary>
    public virtual void  Update() {
        // Time-based game over for TimeTrial
        if(GameControl.RaceType.Equals("TimeTrial")) {
            // When the clock drops below zero the game state becomes OVER and the clock is
            // refilled.
            time-=UnityEngine.Time.deltaTime;
            if (time < 0) {
                GameGUI.GameState=GameStates.OVER;
                time=timeMax;
            }
        }

        // Cooldown clock for OnCollisionEnter; a counted hit resets it to 0.
        timer+=UnityEngine.Time.deltaTime;
        if(dest)
            destroytimer-=UnityEngine.Time.deltaTime;
        // Three seconds after a Collider2 hit the car's rotation is reset upright. destroytimer is
        // refilled so the next hit waits three seconds too.
        if(destroytimer<=0 && dest) {
            this.transform.rotation=UnityEngine.Quaternion.identity;
            dest=false;
            destroytimer=3.0F;
        }
        // Uses the gear from the previous frame. ShiftGears may change the gear, but the audio
        // pitch below still uses this RPM value.
        EngineRPM=(FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
        ShiftGears();
        // Pitch is |RPM/Max| + 1, capped at 2; 3000 out of 6000 gives 1.5, and anything at or
        // above MaxEngineRPM gives 2.
        this.audio.pitch=(UnityEngine.Mathf.Abs(EngineRPM / MaxEngineRPM)) + 1F;
        if (this.audio.pitch > 2F)
            this.audio.pitch=2F;
        // Truncated, so 19.9 becomes 19.
        CurrentSpeed=(int)this.rigidbody.velocity.magnitude;
        float UpShift=0.9F;
        // Brakes are released every frame, so they apply only when a branch below sets them.
        this.FrontRightWheel.brakeTorque=0;
        this.FrontLeftWheel.brakeTorque=0;
        // Below the cap, drive torque is EngineTorque / ratio * 0.9, e.g. 1000 / 4 * 0.9 = 225,
        // and SteerCar then cuts it to 67.5. At or above the cap nothing sets it, so the torque
        // left from earlier frames shrinks by 0.3 each frame.
        if ((UpShift > 0) && (PlayerCar_Script.CurrentSpeed < GameControl.GetInstance().Speed)) {
            // While boosted, a light brake torque of 10 is applied on both front wheels.
            if(GameControl.isBoosted) {
                this.FrontRightWheel.brakeTorque=10;
                this.FrontLeftWheel.brakeTorque=10;
            }
            else {
                this.FrontRightWheel.brakeTorque=0;
                this.FrontLeftWheel.brakeTorque=0;
            }
            this.FrontRightWheel.motorTorque=((EngineTorque / GearRatio[CurrentGear]) * UpShift);
            this.FrontLeftWheel.motorTorque=((EngineTorque / GearRatio[CurrentGear]) * UpShift);
        }
        // Braking first cuts the drive and brakes at 150. Once the right wheel's rpm reaches 0 or
        // below, the brakes are released and reverse torque of -0.9 * EngineTorque / ratio is
        // applied.
        if (PlayerCar_Script.BrakeReverse) {
            this.FrontRightWheel.motorTorque=0;
            this.FrontLeftWheel.motorTorque=0;
            this.FrontRightWheel.brakeTorque=150;
            this.FrontLeftWheel.brakeTorque=150;
            if ((this.FrontRightWheel.rpm <= 0)) {
                this.FrontRightWheel.brakeTorque=0;
                this.FrontLeftWheel.brakeTorque=0;
                this.FrontRightWheel.motorTorque=((EngineTorque / GearRatio[CurrentGear]) * -1 * UpShift);
                this.FrontLeftWheel.motorTorque=((EngineTorque / GearRatio[CurrentGear]) * -1 * UpShift);
            }
        }
        // SetTracks runs every frame, because the car's z must be caught inside the 100..150
        // window of a segment.
        SteerCar();
        SetTracks();
        // distanceLimit simplifies to 250 - (CurrentSpeed - 120) * 0.2083, so 120 gives 250, 200
        // gives about 233.3 and 0 gives 275.
        disForCars=(int)(this.transform.position.z - startPosition);
        float distanceLimit=0;
        float newGap=0;
        float multFac=0.2083333333F;
        distanceLimit=250;
        distanceLimit -= ( 200 - (320 - CurrentSpeed) ) * multFac;
        // The gap simplifies to 350 + (CurrentSpeed - 120) * 4, since IncreaseInGap is 800/200 =
        // 4; 200 gives 670, 120 gives 350 and 100 gives 270.
        if(disForCars > distanceLimit) {
            disForCars=0;
            newGap=800;
            IncreaseInGap=newGap/200;
            GapBetweenCars=350;
            GapBetweenCars=(int)(GapBetweenCars + ((200 - (320 - CurrentSpeed))*IncreaseInGap));
            StartCoroutine("placeVehicles");
            // The baseline is reset only after a placement, so traffic comes at most once per
            // distanceLimit travelled.
            startPosition=((int)(this.transform.position.z));
        }
     
        PrevSpeed=CurrentSpeed;
        // A new threshold is drawn every frame from 500..649, because Unity's integer Range
        // excludes its upper bound.
        int placeCoinsInt=UnityEngine.Random.Range(500, 650);
        if(this.transform.position.z - startPosForCoins > placeCoinsInt) {
            startPosForCoins=((int)(this.transform.position.z));
            // Hands the car's current position to placeCoins, which adds its own forward offset.
            StartCoroutine("placeCoins",this.transform.position);
        }
		
        // The NOS threshold is redrawn every frame from 650..699.
        int placeNOSInt=UnityEngine.Random.Range(650, 700);
        if(this.transform.position.z - startPosForNOS > placeNOSInt) {
            startPosForNOS=((int)(this.transform.position.z));
            StartCoroutine("placeNOS",this.transform.position);
        }
		
        // Moving and not crashed or over earns 1 point per frame, or 11 while boosted; the
        // NosBoost effect is shown only while boosted.
        if ((CurrentSpeed > 1) && (!GameControl.isBoosted) && (!GameControl.GetInstance().isCrashed) && (GameGUI.GameState != GameStates.OVER)) {
            GameControl.GetInstance().AddScore(1);
            NosBoostTm.active=false;
        }
        else if (CurrentSpeed > 1 && GameControl.isBoosted && !GameControl.GetInstance().isCrashed && GameGUI.GameState != GameStates.OVER) {
            GameControl.GetInstance().AddScore(1 + 10);
            NosBoostTm.active=true;
				
        }
        // The first frame after a pickup records the start time. The shield stays on for five
        // seconds, then it is turned off and both NosCollected and isBoosted are cleared, so the
        // boost ends with the shield.
        if (GameControl.NosCollected) {
            if (!NosTimeNoted) {
                NosCollectionTime=UnityEngine.Time.time;
                NosTimeNoted=true;
            }
            if (UnityEngine.Time.time - NosCollectionTime < 5.0F) {
                this.LifeGuard.SetActive(true);
                PlayerCar_Script.Guard=true;
            }
            else {
                this.LifeGuard.SetActive(false);
                PlayerCar_Script.Guard=false;
                NosTimeNoted=false;
                GameControl.NosCollected=false;
                GameControl.isBoosted=false;
            }
        }
    }
    /// <summary>
    /// Checks each contact of the collision. A hit on one of the four named colliders counts only
    /// if the shield is off and at least timer_delay (3) seconds have passed since the last counted
    /// hit.
    /// </summary>
    public virtual void  OnCollisionEnter(UnityEngine.Collision collision) {
        UnityEngine.ContactPoint[] contacts=collision.contacts;
        for (int i=0; i<contacts.Length; i++) {
            if (Guard==false) {
                if (contacts[i].otherCollider.name.Equals("SideCollider1") || 
									contacts[i].otherCollider.name.Equals("SideCollider2") || 
									contacts[i].otherCollider.name.Equals("Collider1") || 
									contacts[i].otherCollider.name.Equals("Collider2"))
                    if (timer >= timer_delay) {
                        // Resetting the timer here means the other contacts of the same collision
                        // can't count again.
                        timer=0;
                        // Life is spent before crashing: with life 2, the counts go 2 to 1, then 1
                        // to 0, and only a third counted hit crashes.
                        if (GameControl.life>0)
                            GameControl.life-=1;
                        else {
                            crashBike();
                            GameControl.GetInstance().isCrashed=true;
                        }
                    }
            }
            // This runs whatever Guard is, and starts the upright-reset countdown handled in
            // Update.
            if(contacts[i].thisCollider.name.Equals("Collider2"))
                dest=true;
        }
    }
    /// <summary>
    /// Swaps in the crash clip and plays it once on the car's audio source.
    /// </summary>
    public virtual void  crashBike() {
        this.audio.clip=au_crashSound;
        this.audio.PlayOneShot(au_crashSound);
    }

    /// <summary>
    /// Picks a kind 1..6 and a lane 1..4 (upper bounds excluded). Kinds 1..3 use the same-direction
    /// lanes and kinds 4..6 the opposite-direction statics, and each vehicle goes GapBetweenCars
    /// ahead of the car. Lanes 1 and 2 both use the center x with different directions.
    /// </summary>
    public virtual System.Collections.IEnumerator placeVehicles() {
        // The car's z plus the gap is truncated to a whole number before it is used as the spawn
        // z.
        long TrafficVehiclePos=(long)(_transform.position.z + GapBetweenCars);
        int RndCar=UnityEngine.Random.Range(1, 7);
        if (RndCar == 1) {
            // The counter wraps before use, so the index stays in 0..9. Car1 and Car1opp share
            // car1Count, Car2 and Car2opp share car2Count, and both truck kinds share truckCount.
            if (this.car1Count == this.numOfObjects) this.car1Count=0;
            int lane=UnityEngine.Random.Range(1, 5);
            if (lane == 1) {
                this.Car1Instances[this.car1Count].transform.position=new UnityEngine.Vector3(this.CarPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car1InstanceScripts[this.car1Count].setPosition((CarDirection.Right), (CarPosition.Center));
            }
            else if (lane == 2) {
                this.Car1Instances[this.car1Count].transform.position=new UnityEngine.Vector3(this.CarPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car1InstanceScripts[this.car1Count].setPosition((CarDirection.Left), (CarPosition.Center));
            }
            else if (lane == 3) {
                this.Car1Instances[this.car1Count].transform.position=new UnityEngine.Vector3(this.CarPosLeft, this.CarPosY, TrafficVehiclePos);
                this.Car1InstanceScripts[this.car1Count].setPosition((CarDirection.Right), (CarPosition.Left));
            }
            else if (lane == 4) {
                this.Car1Instances[this.car1Count].transform.position=new UnityEngine.Vector3(this.CarPosRight, this.CarPosY, TrafficVehiclePos);
                this.Car1InstanceScripts[this.car1Count].setPosition((CarDirection.Left), (CarPosition.Right));
            }
            this.car1Count=this.car1Count + 1;
        }
        else if (RndCar == 2) {
            if (this.truckCount == this.numOfObjects) this.truckCount=0;
            int lane=UnityEngine.Random.Range(1, 5);
            if (lane == 1) {
                this.TruckInstances[this.truckCount].transform.position=new UnityEngine.Vector3(this.TruckPosCenter, this.TruckPosY, TrafficVehiclePos);
                this.TruckInstanceScripts[this.truckCount].setPosition((CarDirection.Right), (CarPosition.Center));
            }
            else if (lane == 2) {
                this.TruckInstances[this.truckCount].transform.position=new UnityEngine.Vector3(this.TruckPosCenter, this.TruckPosY, TrafficVehiclePos);
                this.TruckInstanceScripts[this.truckCount].setPosition((CarDirection.Left), (CarPosition.Center));
            }
            else if (lane == 3) {
                this.TruckInstances[this.truckCount].transform.position=new UnityEngine.Vector3(this.TruckPosLeft, this.TruckPosY, TrafficVehiclePos);
                this.TruckInstanceScripts[this.truckCount].setPosition((CarDirection.Right), (CarPosition.Left));
            }
            else if (lane == 4) {
                this.TruckInstances[this.truckCount].transform.position=new UnityEngine.Vector3(this.TruckPosRight, this.TruckPosY, TrafficVehiclePos);
                this.TruckInstanceScripts[this.truckCount].setPosition((CarDirection.Left), (CarPosition.Right));
            }
            this.truckCount=(this.truckCount + 1);
        }
        else if (RndCar == 3) {
            if (this.car2Count == this.numOfObjects) this.car2Count=0;
            int lane=UnityEngine.Random.Range(1, 5);
            if (lane == 1) {
                this.Car2Instances[this.car2Count].transform.position=new UnityEngine.Vector3(this.CarPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car2InstanceScripts[this.car2Count].setPosition((CarDirection.Right), (CarPosition.Center));
            }
            else if (lane == 2) {
                this.Car2Instances[this.car2Count].transform.position=new UnityEngine.Vector3(this.CarPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car2InstanceScripts[this.car2Count].setPosition((CarDirection.Left), (CarPosition.Center));
            }
            else if (lane == 3) {
                this.Car2Instances[this.car2Count].transform.position=new UnityEngine.Vector3(this.CarPosLeft, this.CarPosY, TrafficVehiclePos);
                this.Car2InstanceScripts[this.car2Count].setPosition((CarDirection.Right), (CarPosition.Left));
            }
            else if (lane == 4) {
                this.Car2Instances[this.car2Count].transform.position=new UnityEngine.Vector3(this.CarPosRight, this.CarPosY, TrafficVehiclePos);
                this.Car2InstanceScripts[this.car2Count].setPosition((CarDirection.Left), (CarPosition.Right));
            }
            this.car2Count=this.car2Count + 1;
        }
        else if (RndCar == 4) {
            if (this.car1Count == this.numOfObjects) this.car1Count=0;
            int lane=UnityEngine.Random.Range(1, 5);
            if (lane == 1) {
                this.Car1oppInstances[this.car1Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car1oppInstanceScripts[this.car1Count].setPosition((CarDirection.Right), (CarPosition.Center));
            }
            else if (lane == 2) {
                this.Car1oppInstances[this.car1Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car1oppInstanceScripts[this.car1Count].setPosition((CarDirection.Left), (CarPosition.Center));
            }
            else if (lane == 3) {
                this.Car1oppInstances[this.car1Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosLeft, this.CarPosY, TrafficVehiclePos);
                this.Car1oppInstanceScripts[this.car1Count].setPosition((CarDirection.Right), (CarPosition.Left));
            }
            else if (lane == 4) {
                this.Car1oppInstances[this.car1Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosRight, this.CarPosY, TrafficVehiclePos);
                this.Car1oppInstanceScripts[this.car1Count].setPosition((CarDirection.Left), (CarPosition.Right));
            }
            this.car1Count=this.car1Count + 1;
        }
        else if (RndCar == 5) {
            if (this.car2Count == this.numOfObjects) this.car2Count=0;
            int lane=UnityEngine.Random.Range(1, 5);
            if (lane == 1) {
                this.Car2oppInstances[this.car2Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car2oppInstanceScripts[this.car2Count].setPosition((CarDirection.Right), (CarPosition.Center));
            }
            else if (lane == 2) {
                this.Car2oppInstances[this.car2Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosCenter, this.CarPosY, TrafficVehiclePos);
                this.Car2oppInstanceScripts[this.car2Count].setPosition((CarDirection.Left), (CarPosition.Center));
            }
            else if (lane == 3) {
                this.Car2oppInstances[this.car2Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosLeft, this.CarPosY, TrafficVehiclePos);
                this.Car2oppInstanceScripts[this.car2Count].setPosition((CarDirection.Right), (CarPosition.Left));
            }
            else if (lane == 4) {
                this.Car2oppInstances[this.car2Count].transform.position=new UnityEngine.Vector3(PlayerCar_Script.CaroppPosRight, this.CarPosY, TrafficVehiclePos);
                this.Car2oppInstanceScripts[this.car2Count].setPosition((CarDirection.Left), (CarPosition.Right));
            }
            this.car2Count=this.car2Count + 1;
        }
        else if (RndCar == 6) {
            if (this.truckCount == this.numOfObjects) this.truckCount=0;
            int lane=UnityEngine.Random.Range(1, 5);
            if (lane == 1) {
                this.TruckoppInstances[this.truckCount].transform.position=new UnityEngine.Vector3((PlayerCar_Script.TruckoppPosCenter), this.TruckPosY, TrafficVehiclePos);
                this.TruckoppInstanceScripts[this.truckCount].setPosition((CarDirection.Right), (CarPosition.Center));
            }
            else if (lane == 2) {
                this.TruckoppInstances[this.truckCount].transform.position=new UnityEngine.Vector3((PlayerCar_Script.TruckoppPosCenter), this.TruckPosY, TrafficVehiclePos);
                this.TruckoppInstanceScripts[this.truckCount].setPosition((CarDirection.Left), (CarPosition.Center));
            }
            else if (lane == 3) {
                this.TruckoppInstances[this.truckCount].transform.position=new UnityEngine.Vector3((PlayerCar_Script.TruckoppPosLeft), this.TruckPosY, TrafficVehiclePos);
                this.TruckoppInstanceScripts[this.truckCount].setPosition((CarDirection.Right), (CarPosition.Left));
            }
            else if (lane == 4) {
                this.TruckoppInstances[this.truckCount].transform.position=new UnityEngine.Vector3((PlayerCar_Script.TruckoppPosRight), this.TruckPosY, TrafficVehiclePos);
                this.TruckoppInstanceScripts[this.truckCount].setPosition((CarDirection.Left), (CarPosition.Right));
            }
            this.truckCount=this.truckCount + 1;
            yield return null;
        }
    }
    /// <summary>
    /// Moves road segments forward like leapfrog. When the car's whole-number z is 100..150 past
    /// one segment's z, the segment before it in the cycle is moved to that segment's position plus
    /// 2556 in z (1 moves 3, 2 moves 1, 3 moves 2). With Track1 at z 0 and the car at 120, Track3
    /// goes to z 2556.
    /// </summary>
    public virtual void  SetTracks() {
        // Whole-number z values keep the window checks below simple integer comparisons.
        long CarPos=UnityScript.Lang.UnityBuiltins.parseInt(this.transform.position.z);
        long Track1Pos=UnityScript.Lang.UnityBuiltins.parseInt(HighwayTrack1.transform.position.z);
        long Track2Pos=UnityScript.Lang.UnityBuiltins.parseInt(HighwayTrack2.transform.position.z);
        long Track3Pos=UnityScript.Lang.UnityBuiltins.parseInt(HighwayTrack3.transform.position.z);
        if (!Track1Placed && CarPos >= Track1Pos + 100 && CarPos <= Track1Pos+150) {
            Track1Placed=true;
            Track2Placed=false;
            Track3Placed=false;
            HighwayTrack3.transform.position=HighwayTrack1.transform.position;
            float trackz=HighwayTrack3.transform.position.z + 2556;
            UnityEngine.Vector3 t=HighwayTrack3.transform.position;
            t.z=trackz;
            HighwayTrack3.transform.position=t;
        }
        else if (!Track2Placed && CarPos >= Track2Pos + 100 && CarPos <= Track2Pos+150) {
            Track1Placed=false;
            Track2Placed=true;
            Track3Placed=false;
            HighwayTrack1.transform.position=HighwayTrack2.transform.position;
            float trackz=HighwayTrack1.transform.position.z + 2556;
            UnityEngine.Vector3 t=HighwayTrack1.transform.position;
            t.z=trackz;
            HighwayTrack1.transform.position=t;
        }
        else if (!Track3Placed && CarPos >= Track3Pos + 100 && CarPos <= Track3Pos+150) {
            Track1Placed=false;
            Track2Placed=false;
            Track3Placed=true;
            HighwayTrack2.transform.position=HighwayTrack3.transform.position;
            float trackz=HighwayTrack2.transform.position.z + 2556;
            UnityEngine.Vector3 t=HighwayTrack2.transform.position;
            t.z=trackz;
            HighwayTrack2.transform.position=t;
        }
    }
    /// <summary>
    /// Puts the coin pyramid 300..399 ahead of the given z in one of three lane x positions.
    /// Range(1, 4) yields 1..3, so one branch always runs; the "Pyramid" object is then matched to
    /// it and coin state is reset.
    /// </summary>
    public virtual void  placeCoins(UnityEngine.Vector3 Position) {
        int NextCoinsPos=UnityEngine.Random.Range(300, 400);
        int lane=UnityEngine.Random.Range(1, 4);
        if (lane == 1)
            CoinsPyramid.position=new UnityEngine.Vector3(-42.758930F, coinsYPos, Position.z + NextCoinsPos);
        else if (lane == 2)
            CoinsPyramid.position=new UnityEngine.Vector3(-57.459590F, coinsYPos, Position.z + NextCoinsPos);
        else if (lane == 3)
            CoinsPyramid.position=new UnityEngine.Vector3(-72.721350F, coinsYPos, Position.z + NextCoinsPos);
        UnityEngine.GameObject.Find ("Pyramid").transform.position=CoinsPyramid.position;
        CoinCollisionDetection.Reset();
    }
    /// <summary>
    /// Same scheme as placeCoins for the nitro pickup, at 400..449 ahead and at the coin height.
    /// </summary>
    public virtual void  placeNOS(UnityEngine.Vector3 Position) {
        int NextNOSPos=UnityEngine.Random.Range(400, 450);
        int lane=UnityEngine.Random.Range(1, 4);
        if (lane == 1)
            NitroBoostTm.position=new UnityEngine.Vector3(-42.758930F, coinsYPos, Position.z + NextNOSPos);
        else if (lane == 2)
            NitroBoostTm.position=new UnityEngine.Vector3(-57.459590F, coinsYPos, Position.z + NextNOSPos);
        else if (lane == 3)
            NitroBoostTm.position=new UnityEngine.Vector3(-72.721350F, coinsYPos, Position.z + NextNOSPos);
        NitroBoost.Reset();
    }
    /// <summary>
    /// The accelerometer x wins when it isn't zero; otherwise the Horizontal axis is used. The
    /// angle is ((320 - speed)/30 + 2) * input * sensitivity, clamped to ±10. Speed 200, input 0.5
    /// and sensitivity 1.5 give 6 * 0.75 = 4.5, so faster cars steer less.
    /// </summary>
    public virtual void  SteerCar() {
        float SteerAng;
        float InvSteerAngle;
        if ((UnityEngine.Input.GetAxis("Horizontal") < 0) || (UnityEngine.Input.GetAxis("Horizontal") > 0) || ((UnityEngine.Input.acceleration.x < 0) || (UnityEngine.Input.acceleration.x > 0))) {
            if (UnityEngine.Input.acceleration.x == 0)
                SteerAng=UnityEngine.Input.GetAxis("Horizontal");
            else
                SteerAng=UnityEngine.Input.acceleration.x;
            InvSteerAngle=(((320f - PlayerCar_Script.CurrentSpeed)) / 30f + 2f) * SteerAng * steerSensitivity;
            if (InvSteerAngle > 10)
                InvSteerAngle=10;
            else
                if (InvSteerAngle < -10)
                    InvSteerAngle=-10;
            this.FrontRightWheel.steerAngle=InvSteerAngle;
            this.FrontLeftWheel.steerAngle=InvSteerAngle;
        }
        else {
            // With no input, the wheels are straightened at once.
            this.FrontRightWheel.steerAngle=0;
            this.FrontLeftWheel.steerAngle=0;
        }
        // Runs every frame whether or not there is input, cutting whatever motorTorque Update set
        // to 30%.
        this.FrontRightWheel.motorTorque=((this.FrontRightWheel.motorTorque) * 0.3f);
        this.FrontLeftWheel.motorTorque=((this.FrontLeftWheel.motorTorque) * 0.3f);
    }
    /// <summary>
    /// At or above MaxEngineRPM it picks the lowest-index gear whose ratio times left-wheel rpm is
    /// below the max. At or below MinEngineRPM it picks the highest-index gear above the min. If no
    /// gear fits, the gear is unchanged. For ratios [4, 3, 2], wheel rpm 1600 and a max of 6000:
    /// 6400 fails, 4800 passes, so gear 1 is chosen.
    /// </summary>
    public virtual void  ShiftGears() {
        int AppropriateGear;
        if (EngineRPM >= MaxEngineRPM) {
            AppropriateGear=CurrentGear;
            
            for (int i=0; (i < GearRatio.Length); i++) {
                
                if (((this.FrontLeftWheel.rpm * GearRatio[i])) < MaxEngineRPM) {
                    AppropriateGear=i;
                    break;
                }
            }	
            CurrentGear=AppropriateGear;
        }
        if (EngineRPM <= MinEngineRPM) {
            AppropriateGear=CurrentGear;
            
            for (int j=GearRatio.Length-1; (j >= 0); j--) {
               
                if (((this.FrontLeftWheel.rpm * GearRatio[j])) > MinEngineRPM) {
                    AppropriateGear=j;
                    break;
                }
            }
            CurrentGear=AppropriateGear;
        }
    }
}

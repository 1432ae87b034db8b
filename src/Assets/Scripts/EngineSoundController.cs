/*
 * Drives layered engine audio for one watched car, using four AudioSources that Init adds to this
 * object: engine, turbo, exhaust and gear shift. Each frame, engineSoundUpdate reads the race
 * status. During Ready it waits 1.5 seconds and then plays a rev clip. WaitPB resets and silences
 * the engine. While Racing, the speed as a fraction of top speed picks one of four gear bands,
 * with off-throttle clips when braking and on-throttle clips plus turbo and exhaust volumes
 * otherwise. Init has to run before a car is set through SetWatchCar, because Update only checks
 * wmCar before using the sources and raceManager that Init creates.
 */
using UnityEngine;

/// <summary>
/// Engine sound controller.
/// </summary>
public class EngineSoundController : MonoBehaviour
{
    /// <summary>
    /// This is the silent gap between stopping the engine loop and the delayed playEngineSound
    /// call, so the gear shift sound plays alone for a moment.
    /// </summary>
    const float GEAR_SHIFT_INTERRUPT_TIME = 0.12f;

    /// <summary>
    /// The engine sounds.
    /// </summary>
	public AudioClip[] engineSounds;
    AudioSource turboAudio;
    AudioSource engineAudio;
    AudioSource gearShiftAudio;
    AudioSource exhaustAudio;

    RaceResource raceResource;

    /// <summary>
    /// These are the upper bounds of gears 1 to 3 as fractions of top speed; a ratio of 0.9 or more
    /// is gear 4.
    /// </summary>
    float[] gearShiftRatio = { 0.2f, 0.5f, 0.9f };
	public float engineVolume = 1f;
	
    RaceManager raceManager;
    WMCar wmCar;
    /// <summary>
    /// After Reset this is 0, which matches no band, so the first racing frame always loads and
    /// starts a clip.
    /// </summary>
    int currentGear;
    bool waitForStart;
    /// <summary>
    /// In Ready this counts real seconds toward the 1.5 s rev cue; Racing keeps adding to it but
    /// nothing there reads it.
    /// </summary>
    float valtomuTime;
    /// <summary>
    /// brakestate is 1 on frames spent braking without drifting and 0 otherwise; oldbrakestate
    /// keeps the previous frame's value so a change restarts the clip even within the same gear.
    /// </summary>
    int brakestate = 0;
    int oldbrakestate = 0;
    /// <summary>
    /// In top gear, 1 means nitro has raised the pitch and it should ease back down; 0 means the
    /// slow upward creep.
    /// </summary>
    int pitchStep = 0;    //增加pitch的速度有影响
    /// <summary>
    /// This pitch multiplier ranges from 0.8 to 1.1 according to the car's top speed; Reset
    /// computes it.
    /// </summary>
    float carSpeedSpanScale;


    /// <summary>
    /// Holds the clip that the delayed playEngineSound call will load.
    /// </summary>
    EngineSoundType soundType;
    /// <summary>
    /// Set every frame from RaceManager.IsNormal; when Init runs, it is still 0 unless an update
    /// has already happened.
    /// </summary>
    float engineRatio;

    // ---------------------------------------
    // 外部访问区
    // ---------------------------------------
    public void SetWatchCar( WMCar car ) {
        wmCar = car;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="res"></param>
    /// <param name="car"></param>
    public void Init( RaceResource res, WMCar car )
    {
        raceResource = res;
        wmCar = car;
        // All four sources are created here and left stopped; engineSoundUpdate, Play and
        // PlayGearShifAudio start them later.
        engineAudio = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        engineAudio.loop = true;
        engineAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_IDLE_1000);
        engineAudio.volume = engineVolume;
		engineAudio.Stop();

        this.turboAudio = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        this.turboAudio.loop = true;
        this.turboAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_TURBO_LOOP);
        this.turboAudio.volume = 0;
		this.turboAudio.Stop();
        this.exhaustAudio = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        this.exhaustAudio.loop = true;
        this.exhaustAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_EXHAUST_4000);
        this.exhaustAudio.volume = 0;
		this.exhaustAudio.Stop();
        this.gearShiftAudio = this.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        this.gearShiftAudio.loop = false;
        this.gearShiftAudio.clip = GetGearShiftAudio();
        this.gearShiftAudio.volume = 0.4f * engineRatio;
        this.gearShiftAudio.Stop();

        // Reset reads wmCar.topSpeed, so the car has to be assigned before this call.
        Reset();
        this.raceManager = RaceManager.instance;
    }

    private void Reset()
    {
        this.currentGear = 0;
        this.waitForStart = true;
        this.brakestate = 0;
        this.oldbrakestate = 0;
        this.valtomuTime = 0;
        this.pitchStep = 0;  
        // Maps top speed linearly between the first upgrade row's first MaxSpeed and the last
        // row's entry (indexed by the first row's length) onto 0.8 to 1.1. For example, a top
        // speed halfway between them gives 0.5 * 0.3 + 0.8 = 0.95.
        carSpeedSpanScale = ( wmCar.topSpeed - UpgradeInfoData.datas[0][0].MaxSpeed ) / (UpgradeInfoData.datas[UpgradeInfoData.datas.Length - 1][UpgradeInfoData.datas[0].Length - 1].MaxSpeed - UpgradeInfoData.datas[0][0].MaxSpeed ) * 0.3f + 0.8f;
    }

    /// <summary>
    /// Called by name through Invoke after GEAR_SHIFT_INTERRUPT_TIME, so renaming it breaks those
    /// string calls; Stop cancels any pending call.
    /// </summary>
    void playEngineSound()
    {
        this.engineAudio.clip = GetEngineAudio(this.soundType);
        engineAudio.Play( );
    }
    void engineSoundUpdate( ) {
        if (RaceManager.IsNormal)
            engineRatio = 1;
        else
            engineRatio = 0.2f;
        float carSpeedRatio;

        if( raceManager.Status == RaceStatus.Ready ) {
            engineVolume = 0.64f;
            this.valtomuTime += RealTime.deltaTime;
            if( this.waitForStart ) {
                // The rev clip starts once, after 1.5 s; because engineAudio loops, it keeps
                // playing, and later Ready frames only retune its pitch.
                if( this.valtomuTime >= 1.5f ) {
                    this.waitForStart = false;
                    engineAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_VALTOMU);
                    engineAudio.Play( );
                    this.valtomuTime = 0;
                }
            } else {
                engineAudio.pitch = carSpeedSpanScale;
            }
        } else if( raceManager.Status == RaceStatus.WaitPB) {
			// Reset puts currentGear back to 0 and clearing waitForStart right after lets the
			// Racing branch run next without another Ready countdown.
			Reset( );
			this.waitForStart=false; 
			engineVolume = 0.64f;
            engineAudio.volume = engineVolume * engineRatio;
			engineAudio.Stop( );
		} else if( this.waitForStart == false ) {
            if( raceManager.Status == RaceStatus.Racing) {

                // For example, 120 km/h with a 240 top speed gives 0.5, which is not below 0.5, so
                // it falls in band 3.
                carSpeedRatio = wmCar.carSpeedKM / wmCar.topSpeed;

                valtomuTime += Time.deltaTime;
                // Braking while drifting falls through to the throttle branch and keeps the turbo
                // and exhaust sounds.
                if (wmCar.carBrake && !wmCar.IsDrift)
                {
                    this.turboAudio.volume = 0.01f * engineRatio;
                    this.exhaustAudio.volume = 0.01f * engineRatio;


                    // Saving the old value before setting the new one makes the two differ exactly
                    // on the first braking frame, which forces a clip restart in whatever band
                    // applies.
                    this.oldbrakestate = this.brakestate;
                    this.brakestate = 1;
                    if (carSpeedRatio < this.gearShiftRatio[0])
                    {
                        if (this.currentGear != 1 || this.oldbrakestate != this.brakestate)
                        {
                            engineAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_IDLE_1000);
                            engineAudio.Play();
                            PlayGearShifAudio();
                            currentGear = 1;
                        }
                        // Braking pitches ignore carSpeedSpanScale; here the pitch rises from 1.2
                        // at standstill to 1.4 at ratio 0.2.
                        engineAudio.pitch = carSpeedRatio + 1.2f;
                    }
                    else if (carSpeedRatio < this.gearShiftRatio[1])
                    {
                        if (this.currentGear != 2 || this.oldbrakestate != this.brakestate)
                        {
                            engineAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_OFFLOW_3000);
                            engineAudio.Play();
                            PlayGearShifAudio();
                            currentGear = 2;
                        }
                        // The pitch runs from 0.7 at ratio 0.2 to 1.0 at ratio 0.5.
                        engineAudio.pitch = carSpeedRatio - this.gearShiftRatio[0] + 0.7f;
                    }
                    else if (carSpeedRatio < this.gearShiftRatio[2])
                    {
                        if (this.currentGear != 3 || this.oldbrakestate != this.brakestate)
                        {
                            engineAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_OFFMID_5000);
                            engineAudio.Play();
                            PlayGearShifAudio();
                            currentGear = 3;
                        }
                        engineAudio.pitch = carSpeedRatio - this.gearShiftRatio[1] + 0.6f;
                    }
                    else
                    {
                        // Top-gear braking swaps the clip without playing a gear shift sound.
                        if (this.currentGear != 4 || this.oldbrakestate != this.brakestate)
                        {
                            engineAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_OFFHIGH_8000);
                            engineAudio.Play();
                            currentGear = 4;
                        }
                        engineAudio.pitch = carSpeedRatio - this.gearShiftRatio[2] + 0.5f;
                    }
                }
                else
                {
                    // brakestate still holds last frame's value here, so this is true only on the
                    // first frame after braking stops, when the turbo and exhaust loops restart.
                    if (this.oldbrakestate != this.brakestate)
                    {
                        this.turboAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_TURBO_LOOP);
                        this.turboAudio.loop = true;
                        this.turboAudio.Play();
                        this.exhaustAudio.clip = GetEngineAudio(EngineSoundType.EAUDIO_EXHAUST_4000);
                        this.exhaustAudio.loop = true;
                        this.exhaustAudio.Play();
                    }
                    this.oldbrakestate = this.brakestate;
                    this.brakestate = 0;
                    if (carSpeedRatio < this.gearShiftRatio[0])
                    {
                        if (this.currentGear != 1 || this.oldbrakestate != this.brakestate)
                        {
                            engineAudio.clip = this.GetEngineAudio(EngineSoundType.EAUDIO_ONVERYLOW_3000);
                            engineAudio.Play();
                            this.currentGear = 1;
                        }
                        // For example, ratio 0.1 with scale 1.0 gives (0.2 + 0.4) * 1.0 = 0.6.
                        engineAudio.pitch = (carSpeedRatio * 2 + 0.4f) * carSpeedSpanScale;
                        this.turboAudio.volume = 0.1f * engineRatio;
                        this.exhaustAudio.volume = 0.05f * engineRatio;
                        engineAudio.volume = engineVolume * engineRatio;

                    }
                    else if (carSpeedRatio < this.gearShiftRatio[1])
                    {
                        if (this.currentGear != 2 || this.oldbrakestate != this.brakestate)
                        {
                            // Gears 2 to 4 stop the engine, play the shift sound, and start the
                            // new clip 0.12 s later; gear 1 switches at once and plays no shift
                            // sound.
                            engineAudio.Stop();
                            this.soundType = EngineSoundType.EAUDIO_ONLOW_4000;
                            this.Invoke("playEngineSound", GEAR_SHIFT_INTERRUPT_TIME);
                            PlayGearShifAudio( );
                            this.currentGear = 2;
                        }
                        engineAudio.pitch = (carSpeedRatio - this.gearShiftRatio[0] + 0.5f) * carSpeedSpanScale;    
                        this.turboAudio.volume = 0.2f * engineRatio;
                        this.exhaustAudio.volume = 0.06f * engineRatio;
                        engineAudio.volume = engineVolume * engineRatio;

                    }
                    else if (carSpeedRatio < this.gearShiftRatio[2])
                    {
                        if (this.currentGear != 3 || this.oldbrakestate != this.brakestate)
                        {
                            engineAudio.Stop();
                            this.soundType = EngineSoundType.EAUDIO_ONMID_5000;
                            this.Invoke("playEngineSound", GEAR_SHIFT_INTERRUPT_TIME);

                            PlayGearShifAudio();
                            this.currentGear = 3;
                        }
                        engineAudio.pitch = (carSpeedRatio - this.gearShiftRatio[1] + 0.6f) * carSpeedSpanScale;
                        this.turboAudio.volume = 0.3f * engineRatio;
                        this.exhaustAudio.volume = 0.07f * engineRatio;
                        engineAudio.volume = engineVolume * engineRatio;
                    }
                    else
                    {
                        if (this.currentGear != 4 || this.oldbrakestate != this.brakestate)
                        {
                            engineAudio.Stop();
                            this.soundType = EngineSoundType.EAUDIO_ONHIGH_7000;
                            this.Invoke("playEngineSound", GEAR_SHIFT_INTERRUPT_TIME);
                            PlayGearShifAudio();
                            this.currentGear = 4;
                            // The start pitch and pitchStep are set only when entering top gear;
                            // after that the nitro and creep logic below moves the pitch frame by
                            // frame.
                            engineAudio.pitch = 0.8f * carSpeedSpanScale;
                            pitchStep = 0;
                        }

                        // The step grows with speed above 0.9. For example, ratio 1.0, a frame of
                        // 0.02 s and scale 1 give 0.1 * 0.02 / 3 ≈ 0.00067.
                        float engineAudioStep = (carSpeedRatio - this.gearShiftRatio[2]) * Time.deltaTime / 3 * carSpeedSpanScale;
                        // Nitro pushes the pitch up, capped at 1.2 times scale, and marks it for
                        // easing back down afterwards.
                        if (wmCar.carNitro)                       
                        {
                            engineAudio.pitch += engineAudioStep;

                            if (engineAudio.pitch > 1.2f * carSpeedSpanScale)
                            {
                                engineAudio.pitch = 1.2f * carSpeedSpanScale;
                            }
                            pitchStep = 1;
                        }
                        else
                        {
                            // Without nitro, the pitch creeps up by 0.016 times scale per second
                            // until it reaches 1.0 times scale, then snaps back to 0.8 times scale
                            // and repeats.
                            if (pitchStep == 0)
                            {
                                if (engineAudio.pitch < 1f * carSpeedSpanScale)
                                {
                                    engineAudio.pitch += Time.deltaTime * carSpeedSpanScale * 0.016f;
                                }
                                else
                                {
                                    engineAudio.pitch = 0.8f * carSpeedSpanScale;
                                }
                            }
                            else if (pitchStep == 1)
                            {
                                // After nitro ends, the pitch drops by the same speed-based step
                                // until it reaches 0.8 times scale, then returns to the creep
                                // mode.
                                engineAudio.pitch -= engineAudioStep;
                                if (engineAudio.pitch < 0.8f * carSpeedSpanScale)
                                {
                                    engineAudio.pitch = 0.8f * carSpeedSpanScale;
                                    pitchStep = 0;
                                }
                            }
                        }
                        this.turboAudio.volume = 0.1f * engineRatio;
                        this.exhaustAudio.volume = 0.26f * engineRatio;
                    }
                }
            }
        }
    }

    // Update is called once per frame
    public void Update()
    {
        // No car means nothing to follow; this also skips frames before Init or SetWatchCar.
        if( wmCar == null ) {
            return;
        }
        this.engineSoundUpdate();
    }
   
    /// <summary>
    /// 设置引擎声音音量
    /// </summary>
    /// <param name="v"></param>
    public void SetEngineAudioVol( float v ) {
        // WaitPB and throttle gears 1 to 3 overwrite engine volume every frame, so a value set
        // here lasts only while those branches are not running.
        if( this.engineAudio != null ) {
            this.engineAudio.volume = v;
        }
    }

    public void Pause()
    {
        if (this.engineAudio != null)
        {
            this.engineAudio.Pause();
        }
        if (this.gearShiftAudio != null)
        {
            this.gearShiftAudio.Pause();
        }
        if (this.turboAudio != null)
        {
            this.turboAudio.Pause();
        }
        if (this.exhaustAudio != null)
        {
            this.exhaustAudio.Pause();
        }
    }

    /// <summary>
    /// The gear shift source is left alone here because it is a one-shot that only
    /// PlayGearShifAudio starts.
    /// </summary>
    public void Play()
    {
        if (this.engineAudio != null)
        {
            this.engineAudio.Play();
        }
        if (this.turboAudio != null)
        {
            this.turboAudio.Play();
        }
        if (this.exhaustAudio != null)
        {
            this.exhaustAudio.Play();
        }
    }

    public void Stop()
    {
        if (this.engineAudio != null)
        {
            this.engineAudio.Stop();
        }
        if (this.gearShiftAudio != null)
        {
            this.gearShiftAudio.Stop();
        }
        if (this.turboAudio != null)
        {
            this.turboAudio.Stop();
        }
        if (this.exhaustAudio != null)
        {
            this.exhaustAudio.Stop();
        }
        // Cancelling the pending delayed clip keeps a gear change from restarting the engine after
        // Stop, and waitForStart makes racing audio wait for the next Ready cue or WaitPB.
        this.CancelInvoke("playEngineSound");
        this.valtomuTime = 0;
        this.waitForStart = true;
    }
	
	/// <summary>
	/// control
	/// </summary>
	public enum EngineSoundType
	{
		/// <summary>
		/// The integer values are indices into engineSounds, and EAUDIO_COUNT equals the number of
		/// members before it.
		/// </summary>
		EAUDIO_IDLE_1000 = 0,
		EAUDIO_EXHAUST_4000,
		EAUDIO_ONVERYLOW_3000,
		EAUDIO_ONLOW_4000,
		EAUDIO_ONMID_5000,
		EAUDIO_ONHIGH_7000,
		EAUDIO_OFFLOW_3000,
		EAUDIO_OFFMID_5000,
		EAUDIO_OFFHIGH_8000,
		EAUDIO_GEAR_SHIFT,
        EAUDIO_GEAR_SHIFT_DOWN,
		EAUDIO_TURBO_LOOP,
		EAUDIO_TURBO_OFF,
        EAUDIO_VALTOMU,
		EAUDIO_COUNT
	};

	// Functions
	AudioClip GetEngineAudio(EngineSoundType t)
	{
		// There is no bounds check, so engineSounds must hold clips in enum order for every value
		// requested.
		return engineSounds[(int)t];
	}

    /// <summary>
    /// 换挡声音
    /// </summary>
    /// <returns></returns>
    AudioClip GetGearShiftAudio()
    {
        // Chooses the down-shift clip if the car is braking at the moment of the call; Init calls
        // this too, so wmCar must be set by then.
        if (wmCar.carBrake)
        {
            return  this.engineSounds[(int)EngineSoundType.EAUDIO_GEAR_SHIFT_DOWN];
        }
        else
            return this.engineSounds[(int)EngineSoundType.EAUDIO_GEAR_SHIFT];
    }

    /// <summary>
    /// 播放换挡声
    /// </summary>
    void PlayGearShifAudio()
    {
        AudioClip clip = GetGearShiftAudio();
        // A null clip skips the sound; volume is reapplied each time because engineRatio can
        // change between races.
        if (clip != null)
        {
            gearShiftAudio.clip = clip;
            gearShiftAudio.volume = 0.4f * engineRatio;
            gearShiftAudio.Play();
        }
    }
}

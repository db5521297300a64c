using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class BullsEyeScript : MonoBehaviour
{
	public ParticleAnimator bullburst;
	public int state;
	public int followstate;
	public Material[] bullskins;
	public AudioClip[] BullSounds;
	public bool bullsoundalreadyplaying;
	public AudioClip[] GluddleRedEyeSounds;
	public float BlinkSpeed;
	public bool LookAtPlayer;
	public float oriSize;
	public Vector3 oriPos;
	public float ldist;
	public GameObject FoundTension;
	public bool charge;
	public AudioClip[] ChargeSounds;
	public AudioClip[] ControlSounds;
	public AudioClip[] BullCynism;
	public AudioClip[] SnapshotSounds;
	public AudioClip SnapShotPreSoundfile;
	public Transform target;
	public bool waiting;
	public float tx;
	public float ty;
	public float tz;
	public int initcount;
	public bool doNothingCapture;
	public int Chargesoundslength;
	public bool LookatPlayer;
	public GameObject Launchpad2;
	public Rigidbody GluddleCloontje;
	public MainLevelScript MainLevelScript_Clone;
	public GluddleScript gluddleScript;
	public MusicScript musicScript;
	public int thislevel;
	public ParticleAnimator Flash;
	public AudioSource BullDestroy;
	public bool AllowExplode;
	public ParticleAnimator BurningBull;
	public ParticleAnimator BurningBull_clone;
	public int Halfrate;
	public int Halfrate2;
	public ParticleAnimator Bullsuck;
	public ParticleAnimator Bullsuck2;
	public ParticleAnimator Bullsuck3;
	public ParticleAnimator Bullsuck4;
	public ParticleAnimator Bullsuck_clone;
	public ParticleAttractor_Script ParticleAttractor_Script_Clone;
	public bool excitesoundflag;
	public bool BullsIsHit;
	public bool BullParticles;
	public int SnapshotSoundsLength;
	public int Bullskinlength;
	public int Controlsoundlength;
	public int Gluddleredeyelength;
	public int BullSoundslength;
	public int BullCynismlength;
	private Vector3 pointB;
	private Vector3 pointA;
	public bool Waypoint = true;
	public float speed = 0.2f;
	public float horizontalDist;
	public float verticalDist;
	public float range;
	public float flashwait;
	public float rangeMod;
	public float flashMod;
	public bool InRange;
	public bool ThereArePortals;
	public LineRenderer FreezeLine;
	public ArrayList TrophyList;
	public bool ThisBullHasTrophies;
	private Transform myTransform;
	private Renderer myRenderer;
	private Rigidbody myRigidbody;
	public backgroundcamscript backgroundScript;
	public GameObject Background;
	
	public virtual void Start()
	{
		this.bullsoundalreadyplaying = false;
		this.AllowExplode = false;
		this.myTransform = this.transform;
		this.myRenderer = this.renderer;
		this.myRigidbody = this.rigidbody;
		this.waiting = true;
		this.Invoke("ResetWaiting", 0.5f);
		this.Invoke("DistCheck", 1.5f);
		this.initcount = 0;
		this.BlinkSpeed = 0.08f;
		this.excitesoundflag = false;
		if (GameObject.Find("Portal_Orange") != null)
		{
			this.ThereArePortals = true;
		}
		this.Chargesoundslength = this.ChargeSounds.Length;
		this.Bullskinlength = this.bullskins.Length;
		this.SnapshotSoundsLength = this.SnapshotSounds.Length;
		this.Controlsoundlength = this.ControlSounds.Length;
		this.Gluddleredeyelength = this.GluddleRedEyeSounds.Length;
		this.BullSoundslength = this.BullSounds.Length;
		this.BullCynismlength = this.BullCynism.Length;
		this.oriSize = this.transform.localScale.x;
		this.oriPos = this.transform.position;
		if (!(this.flashMod >= -2))
		{
			this.flashMod = -2;
		}
		this.flashwait = 2 + this.flashMod;
		if (!(this.rangeMod >= (6 + (this.oriSize / 2)) * -1))
		{
			this.rangeMod = (6 + (this.oriSize / 2)) * -1;
		}
		this.range = 6 + (this.oriSize / 2) + this.rangeMod;
		this.Launchpad2 = GameObject.Find("Launchpad");
		this.MainLevelScript_Clone = (MainLevelScript)this.Launchpad2.GetComponent(typeof(MainLevelScript));
		this.thislevel = this.MainLevelScript_Clone.thislevel;
		this.musicScript = (MusicScript)Camera.main.GetComponent(typeof(MusicScript));
		this.charge = false;
		this.doNothingCapture = false;
		Vector3 vector;
		float x1 = this.transform.position.x;
		float x2 = this.transform.position.y;
		Vector3 transform_position1 = this.transform.position;
		vector = new Vector3(x1, x2, transform_position1.z);
		if (this.oriSize >= 7)
		{
			this.Bullsuck_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Bullsuck4, vector, Quaternion.identity);
		}
		else
		{
			if (this.oriSize >= 5)
			{
				this.Bullsuck_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Bullsuck3, vector, Quaternion.identity);
			}
			else
			{
				this.Bullsuck_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Bullsuck, vector, Quaternion.identity);
			}
		}
		this.ParticleAttractor_Script_Clone = (ParticleAttractor_Script)this.Bullsuck_clone.GetComponent(typeof(ParticleAttractor_Script));
		this.ParticleAttractor_Script_Clone.target = this.gameObject;
		this.ParticleAttractor_Script_Clone.targetpos = this.oriPos;
		this.Bullsuck_clone.particleEmitter.emit = false;
		this.BullsIsHit = false;
		this.TrophyList = new ArrayList();
	}
	
	public virtual void Awake()
	{
		this.myTransform = this.transform;
		this.Background = GameObject.Find("Background");
		this.backgroundScript = (backgroundcamscript)this.Background.GetComponent(typeof(backgroundcamscript));
		this.state = 1;
		this.followstate = 1;
		if (this.Waypoint)
		{
			Vector3 vector;
			float x1 = myTransform.position.x + this.horizontalDist;
			float x2 = myTransform.position.y + this.verticalDist;
			vector = new Vector3(x1, x2, 10);
			this.pointA = vector;
			float x3 = myTransform.position.x - this.horizontalDist;
			float x4 = myTransform.position.y - this.verticalDist;
			vector = new Vector3(x3, x4, 10);
			this.pointB = vector;
		}
	}
	
	public virtual void ResetWaiting()
	{
		this.waiting = false;
	}

	public virtual void Update()
	{
		bool isTrue = true;
		if (this.Halfrate2 == 1)
		{
			this.Halfrate2 = 0;
			if (this.state == 1)
			{
				if (this.MainLevelScript_Clone.gluddleClone && this.MainLevelScript_Clone.state != 1 && !(this.BullsIsHit))
				{
					if (this.doNothingCapture)
					{
						this.doNothingCapture = false;
					}
					if (this.ldist < this.range)
					{
						this.target = this.MainLevelScript_Clone.gluddleClone.transform;
						this.GluddleCloontje = this.MainLevelScript_Clone.gluddleClone;
						if (!this.charge)
						{
							this.InRange = true;
							this.charge = true;
							this.StartCharge();
						}
					}
					else
					{
						if (this.InRange)
						{
							this.InRange = false;
						}
					}
				}
				else
				{
					if (!this.doNothingCapture)
					{
						this.charge = false;
						this.target = null;
						this.StopBullShake();
						this.Bullsuck_clone.particleEmitter.emit = false;
						this.ParticleAttractor_Script_Clone.DieParticlesDie();
						this.CancelInvoke("WaitForSnapShot");
						this.CancelInvoke("SnapShotPreSound");
						this.CancelInvoke("StartBullShake");
						if (this.MainLevelScript_Clone.InBullRange > 0)
						{
							this.MainLevelScript_Clone.InBullRange = this.MainLevelScript_Clone.InBullRange - 1;
						}
						this.doNothingCapture = true;
					}
				}
				if (this.Waypoint)
				{
					float t = Mathf.PingPong(MusicScript.Timetime * this.speed, 1);
					this.myTransform.position = Vector3.Lerp(this.pointA, this.pointB, t);
					if (this.Bullsuck_clone.particleEmitter.emit == isTrue)
					{
						this.ParticleAttractor_Script_Clone.targetpos = this.myTransform.position;
					}
				}
				if (this.target)
				{
					Quaternion quaternion = Quaternion.LookRotation(this.target.position - this.myTransform.position);
					this.myTransform.rotation = Quaternion.Slerp(this.myTransform.rotation, quaternion, MainLevelScript.Timenow * 6);
				}
				else
				{
					Vector3 vec;
					vec = new Vector3(this.myTransform.position.x + this.tx, this.myTransform.position.y + this.ty, this.myTransform.position.z - 3);
					Quaternion quaternion2 = Quaternion.LookRotation(vec - myTransform.position);
					this.myTransform.rotation = Quaternion.Slerp(this.myTransform.rotation, quaternion2, MainLevelScript.Timenow * 2);
					if (!this.waiting)
					{
						this.waiting = true;
						if (this.ThisBullHasTrophies)
						{
							float num = MusicScript.BeatTime - MusicScript.Timetime + 0.05f;
							if (!(num <= 3))
							{
								num = 0.57f;
							}
							MonoBehaviour.print(RuntimeServices.op_Addition("Waittime", num));
							this.Invoke("Lookoverthere", num);
						}
						else
						{
							float num2 = MusicScript.MusicEventTime - MusicScript.Timetime + 0.1f;
							if (!(num2 <= 3))
							{
								num2 = 2.25f;
							}
							this.Invoke("Lookoverthere", num2);
						}
					}
					this.Halfrate++;
				}
			}
			if (this.BurningBull_clone)
			{
				this.BurningBull_clone.transform.position = this.myTransform.position;
			}
		}
		else
		{
			this.Halfrate2++;
		}
	}
	
	public virtual void BullInit()
	{
		this.myRenderer.material = this.bullskins[UnityEngine.Random.Range(1, this.Bullskinlength)];
		this.initcount++;
		if (this.initcount >= 30)
		{
			this.renderer.material = this.bullskins[0];
			this.CancelInvoke("BullInit");
		}
	}
	
	public virtual void BullExit()
	{
		this.myRenderer.material = this.bullskins[UnityEngine.Random.Range(1, this.Bullskinlength)];
	}

	public virtual void StartCharge()
	{
		this.Bullsuck_clone.particleEmitter.emit = true;
		this.CancelInvoke("AudioFadeOut");
		this.audio.volume = UnityEngine.Random.Range(0.9f, 1f);
		this.audio.pitch = UnityEngine.Random.Range(1f, 1.05f);
		this.audio.Play();
		if (!this.BullsIsHit)
		{
			this.Invoke("WaitForSnapShot", this.flashwait);
			this.Invoke("StartBullShake", this.flashwait - 0.2f);
			this.MainLevelScript_Clone.InBullRange = this.MainLevelScript_Clone.InBullRange + 1;
		}
	}
	
	public virtual void WaitForSnapShot()
	{
		float num = MusicScript.MusicEventTime - MusicScript.Timetime;
		if (!(num <= 3))
		{
			num = 1;
		}
		this.Invoke("SnapShot", num);
		this.Invoke("ControlSound", num);
		if (Debug.isDebugBuild)
		{
			Debug.Log(RuntimeServices.op_Addition("waittime", num));
		}
	}

	public virtual void StartBullShake()
	{
		this.InvokeRepeating("BullShake", 0, 0.05f);
		this.SnapShotPreSound();
	}

	public virtual void StopBullShake()
	{
		this.MuteTensionSound();
		this.CancelInvoke("BullShake");
		this.AudioFadeOut();
	}
	
	public virtual void AudioFadeOut()
	{
		if (!(this.audio.volume > 0))
		{
			this.audio.volume = 0;
			this.audio.Stop();
		}
		else
		{
			this.audio.volume = this.audio.volume - 0.1f;
			this.audio.pitch = this.audio.pitch - 0.03f;
			this.Invoke("AudioFadeOut", 0.1f);
		}
	}

	public virtual void BullShake()
	{
		if (this.state == 1)
		{
			float num = this.oriPos.x + UnityEngine.Random.Range(-0.1f, 0.1f);
			Vector3 vector1 = this.myTransform.position;
			vector1.x = num;
			this.myTransform.position = vector1;
			float num2 = this.oriPos.y + UnityEngine.Random.Range(-0.1f, 0.1f);
			Vector3 vector2 = this.myTransform.position;
			vector2.y = num2;
			this.myTransform.position = vector2;
		}
	}
	
	public virtual void ControlSound()
	{
		if (this.GluddleCloontje && !(this.ldist >= this.range) && GameObject.FindGameObjectsWithTag("controlsound").Length < 1 && this.state != 2)
		{
			this.PlayControlSound(this.ControlSounds[UnityEngine.Random.Range(0, this.Controlsoundlength)], UnityEngine.Random.Range(1f, 1f), UnityEngine.Random.Range(0.25f, 0.3f));
			this.Invoke("BlinkFase2", this.BlinkSpeed);
		}
	}

	public virtual void SnapShotPreSound()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("SnapShotPreSound");
		}
		this.PlayTensionSound(this.SnapShotPreSoundfile, 1f, 0.7f);
	}
	
	public virtual void SnapShot()
	{
		bool isTrue = true;
		if (this.state == 1)
		{
			this.Bullsuck_clone.particleEmitter.emit = false;
			this.ParticleAttractor_Script_Clone.DieParticlesDie();
			this.StopBullShake();
			if (this.GluddleCloontje && !this.MainLevelScript_Clone.InPortal && !this.MainLevelScript_Clone.gluddleRoto)
			{
				int num = 0;
				Vector3 vector;
				float _x = Launchpad2.transform.position.x;
				Vector3 pos = Launchpad2.transform.position;
				float _y = pos.y;
				vector = new Vector3(_x, _y, 10);
				if (!(Vector3.Distance(this.GluddleCloontje.transform.position, vector) > 2))
				{
					num = 1;
				}
				else
				{
					if (this.ThereArePortals)
					{
						GameObject gameObject = GameObject.Find("Portal_Orange");
						_x = gameObject.transform.position.x;
						pos = gameObject.transform.position;
						_y = pos.y;
						vector = new Vector3(_x, _y, 10);
						if (!(Vector3.Distance(this.GluddleCloontje.transform.position, vector) > 2))
						{
							num = 1;
						}
						else
						{
							GameObject gameObject2 = GameObject.Find("Portal_Blue");
							_x = gameObject2.transform.position.x;
							pos = gameObject2.transform.position;
							_y = pos.y;
							vector = new Vector3(_x, _y, 10);
							if (!(Vector3.Distance(GluddleScript.GluddlePos, vector) > 2))
							{
								num = 1;
							}
						}
					}
				}
				if (num == 0)
				{
					GluddleScript gluddleScript = (GluddleScript)this.GluddleCloontje.GetComponent(typeof(GluddleScript));
					if (!gluddleScript.RedEye && !gluddleScript.Freeze && !(this.ldist >= this.range))
					{
						this.backgroundScript.BGflash();
						this.PlaySnapshotSound(this.SnapshotSounds[UnityEngine.Random.Range(0, this.SnapshotSoundsLength)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.3f, 0.4f));
						this.myRenderer.material = this.bullskins[5];
						this.Invoke("BlinkFase2", this.BlinkSpeed);
						float _x1 = myTransform.position.x;
						Vector3 pos1 = myTransform.position;
						float _y1 = pos1.y;
						vector = new Vector3(_x1, _y1, 5);
						ParticleAnimator particleAnimator = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, vector, Quaternion.identity);
						this.Bullsuck_clone.particleEmitter.emit = false;
						this.ParticleAttractor_Script_Clone.DieParticlesDie();
						this.MainLevelScript_Clone.InBullRange = 0;
						if (gluddleScript.Pickup == 2)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("hahaha flash but no effect!");
							}
						}
						else
						{
							if (this.MainLevelScript_Clone.CamLaunchpadCenter == isTrue && !this.MainLevelScript_Clone.pinch)
							{
								this.MainLevelScript_Clone.CamWaitTrue();
								this.MainLevelScript_Clone.Invoke("ReturnToInnocence", 0.1f);
								if (this.MainLevelScript_Clone.DramaticZoomInAllowed)
								{
									this.MainLevelScript_Clone.DramaticZoom();
								}
							}
							if (!gluddleScript.GluddleGlued)
							{
								vector = new Vector3(-100f, -100f, 15f);
								LineRenderer lineRenderer = (LineRenderer)UnityEngine.Object.Instantiate(FreezeLine, vector, Quaternion.identity);
								lineRenderer.transform.parent = this.gameObject.transform;
								lineRenderer.SetPosition(0, this.transform.position);
								lineRenderer.SetPosition(1, GluddleScript.GluddlePos);
							}
							gluddleScript.RedEye = isTrue;
							gluddleScript.StartRedEye();
							this.TrophyList.Add(gluddleScript.gameObject);
							this.ThisBullHasTrophies = isTrue;
							if (!this.MainLevelScript_Clone.gluddleRoto)
							{
								this.StartCoroutine(this.MainLevelScript_Clone.SpawnGluddle());
							}
							this.PlayBullSound(this.GluddleRedEyeSounds[UnityEngine.Random.Range(0, this.Gluddleredeyelength)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.3f, 0.4f));
							this.Invoke("BullCynismSound", 1);
						}
					}
				}
			}
		}
		this.target = null;
		this.Invoke("ChargeReset", 1);
	}
	
	public virtual void ChargeReset()
	{
		this.charge = false;
		this.target = null;
		this.CancelInvoke("SnapShotPreSound");
	}

	public virtual void ZoomOut()
	{
	}

	public virtual void Lookoverthere()
	{
		if (!(this.LookatPlayer))
		{
			this.tx = UnityEngine.Random.Range(-3f, 3f);
			this.ty = UnityEngine.Random.Range(-3f, 3f);
			this.tz = UnityEngine.Random.Range(-3f, 3f);
		}
		if (!this.target && UnityEngine.Random.Range(0, 8) == 0)
		{
			if (GameObject.FindGameObjectsWithTag("snapshotsound").Length < 2)
			{
				this.PlaySnapshotSound(this.SnapshotSounds[UnityEngine.Random.Range(0, this.SnapshotSoundsLength)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.2f, 0.3f));
			}
			this.myRenderer.material = this.bullskins[5];
			this.Invoke("BlinkFase2", this.BlinkSpeed);
		}
		this.Invoke("ResetWaiting", 1);
	}

	public virtual void BlinkFase2()
	{
		this.myRenderer.material = this.bullskins[6];
		this.Invoke("BlinkFase3", this.BlinkSpeed);
	}
	
	public virtual void BlinkFase3()
	{
		this.myRenderer.material = this.bullskins[7];
		this.Invoke("BlinkFase4", this.BlinkSpeed * 5);
	}
	
	public virtual void BlinkFase4()
	{
		this.myRenderer.material = this.bullskins[6];
		this.Invoke("BlinkFase5", this.BlinkSpeed);
	}
	
	public virtual void BlinkFase5()
	{
		this.myRenderer.material = this.bullskins[5];
		this.Invoke("Unblink", this.BlinkSpeed);
	}
	
	public virtual void Unblink()
	{
		this.myRenderer.material = this.bullskins[0];
	}
	
	public virtual void NegativeBull()
	{
		this.myRenderer.material = this.bullskins[8];
	}
	
	public virtual void PositiveBull()
	{
		this.myRenderer.material = this.bullskins[0];
	}

	public virtual void OnCollisionExit(Collision other)
	{
		if (!other.gameObject.CompareTag("stalker"))
		{
			if (other.gameObject.CompareTag("gluddle") && this.MainLevelScript_Clone.DramaticZoomInAllowed)
			{
				this.MainLevelScript_Clone.DramaticZoom();
			}
			if (other.gameObject.CompareTag("bullseye"))
			{
				this.MainLevelScript_Clone.BullReboundSpot = other.contacts[0].point;
				this.MainLevelScript_Clone.RaiseStyleScore(2);
			}
			bool offScreenX = false;
			bool offScreenY = false;
			Vector3 vector = Camera.main.WorldToScreenPoint(this.myTransform.position);
			if (vector.x < -100 * this.MainLevelScript_Clone.hcalc || !(vector.x <= 1060 * this.MainLevelScript_Clone.hcalc))
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit but X outside Screen!");
				}
				offScreenX = true;
			}
			else
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit X on Screen!");
				}
			}
			if (vector.y < -100 * this.MainLevelScript_Clone.vcalc || !(vector.y <= 740 * this.MainLevelScript_Clone.vcalc))
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit but Y outside Screen!");
				}
				offScreenY = true;
			}
			else
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit Y on Screen!");
				}
			}
			if (offScreenX && offScreenY != false)
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull completely off screen!");
				}
			}
			else
			{
				float num = 0.200000f + GluddleScript.Gluddlevelo * 0.005f;
				if (Debug.isDebugBuild)
				{
					Debug.Log(RuntimeServices.op_Addition("ShakeNow ", num));
				}
				MainLevelScript.shakeInt = num;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Shake!");
				}
				if (!this.BullParticles)
				{
					if (this.state == 1)
					{
						this.musicScript.MusicState = 3;
						this.backgroundScript.BGflashbright();
						this.Bullsuck_clone.particleEmitter.emit = false;
						this.ParticleAttractor_Script_Clone.DieParticlesDie();
						this.BullsIsHit = true;
						if (other.gameObject.CompareTag("gluddle"))
						{
							this.MainLevelScript_Clone.RaiseStyleScore(1);
						}
						IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
						while (enumerator.MoveNext())
						{
							Transform transform = (Transform)RuntimeServices.Coerce(enumerator.Current, typeof(Transform));
							UnityEngine.Object.Destroy(transform.gameObject);
							UnityRuntimeServices.Update(enumerator, transform);
						}
						IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(this.TrophyList);
						while (enumerator2.MoveNext())
						{
							GameObject gameObject = (GameObject)RuntimeServices.Coerce(enumerator2.Current, typeof(GameObject));
							if (gameObject.gameObject != null)
							{
								GluddleScript gluddleScript = (GluddleScript)gameObject.GetComponent(typeof(GluddleScript));
								UnityRuntimeServices.Update(enumerator2, gameObject);
								gluddleScript.UnRedEye();
							}
						}
						if (!GameObject.Find("AntiGravity"))
						{
							this.myRigidbody.useGravity = true;
						}
						else
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("There is AntiGravity so Bull no gravity Bull");
							}
						}
						float num2 = 1;
						if (!this.bullsoundalreadyplaying)
						{
							this.bullsoundalreadyplaying = true;
							if (this.oriSize >= 7)
							{
								num2 = UnityEngine.Random.Range(0.9f, 1f);
								this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num2, UnityEngine.Random.Range(0.2f, 0.3f));
							}
							else
							{
								if (this.oriSize >= 5)
								{
									num2 = UnityEngine.Random.Range(0.8f, 0.9f);
									this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num2, UnityEngine.Random.Range(0.2f, 0.3f));
								}
								else
								{
									num2 = UnityEngine.Random.Range(0.7f, 0.8f);
									this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num2, UnityEngine.Random.Range(0.2f, 0.3f));
								}
							}
						}
						if (!this.BurningBull_clone)
						{
							float _x1 = myTransform.position.x;
							Vector3 pos1 = myTransform.position;
							float _y1 = pos1.y;
							vector = new Vector3(_x1, _y1, 10);
							this.BurningBull_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.BurningBull, vector, Quaternion.identity);
							this.BurningBull_clone.audio.pitch = num2;
						}
						if (!(this.excitesoundflag))
						{
							this.MainLevelScript_Clone.PlayExcitedSound();
							this.excitesoundflag = true;
							this.Invoke("resetexciteflag", 1);
						}
						if (!(this.MainLevelScript_Clone.StaticCamera))
						{
							this.Invoke("Destroymenow", 3);
						}
						this.Invoke("AllowExplodingBull", 0.5f);
						this.state = 2;
					}
					if (this.state == 2 && !(other.gameObject.CompareTag("bumper")) && this.AllowExplode)
					{
						this.BullParticles = true;
						float _x1 = myTransform.position.x;
						Vector3 pos1 = myTransform.position;
						float _y1 = pos1.y;
						vector = new Vector3(_x1, _y1, 10);
						ParticleAnimator particleAnimator = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, vector, Quaternion.identity);
						AudioSource audioSource = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, vector, Quaternion.identity);
						float _x2 = myTransform.position.x;
						Vector3 position2 = myTransform.position;
						float _y2 = position2.y;
						Vector3 vector2 = new Vector3(_x2, _y2, 5);
						ParticleAnimator particleAnimator2 = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, vector2, Quaternion.identity);
						this.BurningBull_clone.particleEmitter.emit = false;
						this.BurningBull_clone.audio.Stop();
						UnityEngine.Object.Destroy(this.gameObject);
					}
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Prevented extra particles - bull already hit!");
					}
				}
			}
		}
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		if (!(other.gameObject.CompareTag("stalker")))
		{
			if (other.gameObject.CompareTag("egg") || other.gameObject.CompareTag("magnetblue") || other.gameObject.CompareTag("magnetred"))
			{
				bool offScreenX = false;
				bool offScreenY = false;
				Vector3 vector = Camera.main.WorldToScreenPoint(this.myTransform.position);
				if (vector.x < -100 * this.MainLevelScript_Clone.hcalc || !(vector.x <= 1060 * this.MainLevelScript_Clone.hcalc))
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit but X outside Screen!");
					}
					offScreenX = true;
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit X on Screen!");
					}
				}
				if (vector.y < -100 * this.MainLevelScript_Clone.vcalc || !(vector.y <= 740 * this.MainLevelScript_Clone.vcalc))
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit but Y outside Screen!");
					}
					offScreenY = true;
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit Y on Screen!");
					}
				}
				if (offScreenX && offScreenY != false)
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull completely off screen!");
					}
				}
				else
				{
					float num = 0.200000f + GluddleScript.Gluddlevelo * 0.005f;
					if (Debug.isDebugBuild)
					{
						Debug.Log(RuntimeServices.op_Addition("ShakeNow ", num));
					}
					MainLevelScript.shakeInt = num;
					if (Debug.isDebugBuild)
					{
						Debug.Log("Shake!");
					}
					if (!this.BullParticles)
					{
						if (this.state == 1)
						{
							this.musicScript.MusicState = 3;
							this.Bullsuck_clone.particleEmitter.emit = false;
							this.ParticleAttractor_Script_Clone.DieParticlesDie();
							this.BullsIsHit = true;
							if (other.gameObject.CompareTag("gluddle"))
							{
								this.MainLevelScript_Clone.RaiseStyleScore(1);
							}
							IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
							while (enumerator.MoveNext())
							{
								Transform transform = (Transform)RuntimeServices.Coerce(enumerator.Current, typeof(Transform));
								UnityEngine.Object.Destroy(transform.gameObject);
								UnityRuntimeServices.Update(enumerator, transform);
							}
							IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(this.TrophyList);
							while (enumerator2.MoveNext())
							{
								GameObject gameObject = (GameObject)RuntimeServices.Coerce(enumerator2.Current, typeof(GameObject));
								if (gameObject.gameObject != null)
								{
									GluddleScript gluddleScript = (GluddleScript)gameObject.GetComponent(typeof(GluddleScript));
									UnityRuntimeServices.Update(enumerator2, gameObject);
									gluddleScript.UnRedEye();
								}
							}
							if (!GameObject.Find("AntiGravity"))
							{
								this.myRigidbody.useGravity = true;
							}
							else
							{
								if (Debug.isDebugBuild)
								{
									Debug.Log("There is AntiGravity so Bull no gravity Bull");
								}
							}
							float num2 = 1;
							if (!this.bullsoundalreadyplaying)
							{
								this.bullsoundalreadyplaying = true;
								if (this.oriSize >= 7)
								{
									num2 = UnityEngine.Random.Range(0.9f, 1f);
									this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num2, UnityEngine.Random.Range(0.2f, 0.3f));
								}
								else
								{
									if (this.oriSize >= 5)
									{
										num2 = UnityEngine.Random.Range(0.8f, 0.9f);
										this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num2, UnityEngine.Random.Range(0.2f, 0.3f));
									}
									else
									{
										num2 = UnityEngine.Random.Range(0.7f, 0.8f);
										this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num2, UnityEngine.Random.Range(0.2f, 0.3f));
									}
								}
							}
							if (!this.BurningBull_clone)
							{
								float _x1 = myTransform.position.x;
								Vector3 pos1 = myTransform.position;
								float _y1 = pos1.y;
								vector = new Vector3(_x1, _y1, 10);
								this.BurningBull_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.BurningBull, vector, Quaternion.identity);
								this.BurningBull_clone.audio.pitch = num2;
							}
							if (!(this.excitesoundflag))
							{
								this.MainLevelScript_Clone.PlayExcitedSound();
								this.excitesoundflag = true;
								this.Invoke("resetexciteflag", 1);
							}
							if (!(this.MainLevelScript_Clone.StaticCamera))
							{
								this.Invoke("Destroymenow", 3);
							}
							this.Invoke("AllowExplodingBull", 0.5f);
							this.state = 2;
						}
						if (this.state == 2 && !(other.gameObject.CompareTag("bumper")) && this.AllowExplode)
						{
							this.BullParticles = true;
							float _x1 = myTransform.position.x;
							Vector3 pos1 = myTransform.position;
							float _y1 = pos1.y;
							vector = new Vector3(_x1, _y1, 10);
							ParticleAnimator particleAnimator = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, vector, Quaternion.identity);
							AudioSource audioSource = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, vector, Quaternion.identity);
							float _x2 = myTransform.position.x;
							Vector3 position2 = myTransform.position;
							float _y2 = position2.y;
							Vector3 vector2 = new Vector3(_x2, _y2, 5);
							ParticleAnimator particleAnimator2 = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, vector2, Quaternion.identity);
							this.BurningBull_clone.particleEmitter.emit = false;
							this.BurningBull_clone.audio.Stop();
							UnityEngine.Object.Destroy(this.gameObject);
						}
					}
					else
					{
						if (Debug.isDebugBuild)
						{
							Debug.Log("Prevented extra particles - bull already hit!");
						}
					}
				}
			}
		}
	}
	
	public virtual void Destroymenow()
	{
		this.BullParticles = true;
		float _x1 = myTransform.position.x;
		Vector3 pos1 = myTransform.position;
		float _y1 = pos1.y;
		Vector3 vector = new Vector3(_x1, _y1, 10);
		ParticleAnimator particleAnimator = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, vector, Quaternion.identity);
		AudioSource audioSource = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, vector, Quaternion.identity);
		float _x2 = myTransform.position.x;
		Vector3 position2 = myTransform.position;
		float _y2 = position2.y;
		Vector3 vector2 = new Vector3(_x2, _y2, 5);
		ParticleAnimator particleAnimator2 = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, vector2, Quaternion.identity);
		this.BurningBull_clone.particleEmitter.emit = false;
		this.BurningBull_clone.audio.Stop();
		UnityEngine.Object.Destroy(this.gameObject);
		this.MainLevelScript_Clone.InBullRange = 0;
		this.MainLevelScript_Clone.CalculateBullRange();
	}
	
	public virtual void GetHitByABullet()
	{
		if (!this.BullParticles)
		{
			float num;
			Vector3 vector;
			ParticleAnimator particleAnimator;
			AudioSource audioSource;
			Vector3 vector2;
			ParticleAnimator particleAnimator2;
			if (this.state == 1 && !this.BullsIsHit)
			{
				this.musicScript.MusicState = 3;
				this.MainLevelScript_Clone.InBullRange = 0;
				this.Bullsuck_clone.particleEmitter.emit = false;
				this.ParticleAttractor_Script_Clone.DieParticlesDie();
				this.BullsIsHit = true;
				if (!GameObject.Find("AntiGravity"))
				{
					this.myRigidbody.useGravity = true;
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("There is AntiGravity so Bull no gravity Bull");
					}
				}
				num = 1;
				if (this.oriSize >= 7)
				{
					num = UnityEngine.Random.Range(0.9f, 1f);
					this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num, UnityEngine.Random.Range(0.2f, 0.3f));
				}
				else
				{
					if (this.oriSize >= 5)
					{
						num = UnityEngine.Random.Range(0.8f, 0.9f);
						this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num, UnityEngine.Random.Range(0.2f, 0.3f));
					}
					else
					{
						num = UnityEngine.Random.Range(0.7f, 0.8f);
						this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], num, UnityEngine.Random.Range(0.2f, 0.3f));
					}
				}
				this.Invoke("StateWait", 0.5f);
				this.Invoke("Destroymenow", 3);
				this.MainLevelScript_Clone.numBull = this.MainLevelScript_Clone.numBull - 1;
				if (Debug.isDebugBuild)
				{
					Debug.Log(RuntimeServices.op_Addition("Num of Bull left: ", this.MainLevelScript_Clone.numBull));
				}
				if (!this.BurningBull_clone)
				{
					float _x1 = myTransform.position.x;
					Vector3 pos1 = myTransform.position;
					float _y1 = pos1.y;
					vector = new Vector3(_x1, _y1, 10);
					this.BurningBull_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.BurningBull, vector, Quaternion.identity);
					this.BurningBull_clone.audio.pitch = num;
				}
				if (!(this.excitesoundflag))
				{
					this.MainLevelScript_Clone.PlayExcitedSound();
					this.excitesoundflag = true;
					this.Invoke("resetexciteflag", 1);
				}
			}
			if (this.state == 2)
			{
				this.BullParticles = true;
				float _x1 = myTransform.position.x;
				Vector3 pos1 = myTransform.position;
				float _y1 = pos1.y;
				vector = new Vector3(_x1, _y1, 10);
				particleAnimator = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, vector, Quaternion.identity);
				audioSource = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, vector, Quaternion.identity);
				float _x2 = myTransform.position.x;
				Vector3 position2 = myTransform.position;
				float _y2 = position2.y;
				vector2 = new Vector3(_x2, _y2, 5);
				particleAnimator2 = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, vector2, Quaternion.identity);
				this.BurningBull_clone.particleEmitter.emit = false;
				this.BurningBull_clone.audio.Stop();
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("Prevented extra particles - bull already hit!");
			}
		}
	}

	public virtual void OnDestroy()
	{
		AudioSource audioSource;
		if (this.BurningBull_clone)
		{
			Vector3 vector = new Vector3(0, 0, 10);
			audioSource = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, vector, Quaternion.identity);
			audioSource.gameObject.tag = "BullDestroy";
			this.BurningBull_clone.particleEmitter.emit = false;
			this.BurningBull_clone.audio.Stop();
		}
		GameObject gameObject = GameObject.Find("Launchpad");
		if (gameObject)
		{
			MainLevelScript mainLevelScript = (MainLevelScript)gameObject.GetComponent(typeof(MainLevelScript));
			mainLevelScript.CheckEndLevel();
		}
	}
	
	public virtual void StateWait()
	{
		this.state = 2;
	}
	
	public virtual void AllowExplodingBull()
	{
		this.AllowExplode = true;
	}
	
	public virtual void ResetSkin()
	{
		this.myRenderer.material = this.bullskins[0];
	}
	
	public virtual void StartGrow()
	{
		this.InvokeRepeating("Grow", 0.01f, 0.01f);
	}
	
	public virtual void Grow()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("grow!");
		}
		if (!(this.myTransform.localScale.x >= this.oriSize))
		{
			float num = this.myTransform.localScale.x + 0.1f;
			Vector3 vector = this.myTransform.localScale;
			vector.x = num;
			this.myTransform.localScale = vector;
			float num2 = this.myTransform.localScale.y + 0.1f;
			Vector3 vector2 = this.myTransform.localScale;
			vector2.y = num2;
			this.myTransform.localScale = vector2;
			float num3 = this.myTransform.localScale.z + 0.1f;
			Vector3 vector3 = this.myTransform.localScale;
			vector3.z = num3;
			this.myTransform.localScale = vector3;
		}
		else
		{
			float num4 = this.oriSize;
			Vector3 vector = this.myTransform.localScale;
			vector.x = num4;
			this.myTransform.localScale = vector;
			float num3 = this.oriSize;
			Vector3 vector2 = this.myTransform.localScale;
			vector2.y = num3;
			this.myTransform.localScale = vector2;
			float num2 = this.oriSize;
			Vector3 vector3 = this.myTransform.localScale;
			vector3.z = num2;
			this.myTransform.localScale = vector3;
			this.CancelInvoke("Grow");
		}
	}
	
	public virtual void resetexciteflag()
	{
		this.excitesoundflag = false;
	}
	
	public virtual void DistCheck()
	{
		this.ldist = Vector3.Distance(this.myTransform.position, GluddleScript.GluddlePos);
		this.Invoke("DistCheck", 0.35f);
	}
	
	public virtual void BullCynismSound()
	{
		this.PlayControlSound(this.BullCynism[UnityEngine.Random.Range(0, this.BullCynismlength)], 1, UnityEngine.Random.Range(0.2f, 0.25f));
		this.LookatPlayer = true;
		this.Invoke("LookatPlayerFalse", 0.4f);
	}
	
	public virtual void LookatPlayerFalse()
	{
		this.LookatPlayer = false;
	}
	
	public virtual void PlayBullSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject gameObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		audioSource.priority = 1;
		audioSource.Play();
		UnityEngine.Object.Destroy(gameObject, sound.length + 0.1f);
		this.Invoke("ResetBullsoundPlaying", 0.6f);
	}
	
	public virtual void ResetBullsoundPlaying()
	{
		this.bullsoundalreadyplaying = false;
	}
	
	public virtual void MuteTensionSound()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("tensionsound");
		GameObject[] array2 = array;
		int i = 0;
		int length = array2.Length;
		while (i < length)
		{
			this.FoundTension = array2[i];
			this.FadeOut();
			UnityEngine.Object.Destroy(array2[i], 1);
			i++;
		}
	}
	
	public virtual void FadeOut()
	{
		if (this.FoundTension)
		{
			if (!(this.FoundTension.audio.volume <= 0))
			{
				this.FoundTension.audio.volume = this.FoundTension.audio.volume - 0.05f;
			}
			this.Invoke("FadeOut", 0.1f);
		}
	}
	
	public virtual void PlayTensionSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("PlayTensionSound");
		}
		this.musicScript.IsLongLayerPlaying();
		if (!this.musicScript.LongLayerIsPlaying)
		{
			if (GameObject.FindGameObjectsWithTag("tensionsound").Length < 1)
			{
				GameObject gameObject = new GameObject("Tensionsound");
				AudioSource audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
				audioSource.clip = sound;
				audioSource.volume = randomVolume;
				audioSource.tag = "tensionsound";
				audioSource.priority = 100;
				audioSource.Play();
				UnityEngine.Object.Destroy(gameObject, sound.length + 0.01f);
			}
			else
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("do not play tensionsound because it's already playing");
				}
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("LongLayer is Playing");
			}
		}
	}
	
	public virtual void PlayControlSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject gameObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		gameObject.tag = "controlsound";
		audioSource.priority = 50;
		audioSource.Play();
		UnityEngine.Object.Destroy(gameObject, sound.length + 0.1f);
	}
	
	public virtual void PlaySnapshotSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject gameObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.dopplerLevel = 0;
		audioSource.spread = 100;
		audioSource.minDistance = 6;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		float x1 = this.myTransform.position.x;
		Vector3 vector = gameObject.transform.position;
		vector.x = x1;
		gameObject.transform.position = vector;
		float x2 = this.myTransform.position.y;
		Vector3 transform_position = gameObject.transform.position;
		transform_position.y = x2;
		gameObject.transform.position = transform_position;
		gameObject.tag = "snapshotsound";
		audioSource.priority = 50;
		audioSource.Play();
		UnityEngine.Object.Destroy(gameObject, sound.length + 0.1f);
	}
}

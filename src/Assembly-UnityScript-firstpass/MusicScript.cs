/*
 * Sequences bar-long music clips against the game clock. Start picks a per-level list of Music
 * indexes, or builds a random one, and MusicStart plays an intro stab. From then on Update fires
 * about every 2.28 seconds of fixed time. Each firing calls NextClip, which uses MusicState to
 * load the next clip into whichever of two alternating AudioSources is idle, then schedules
 * StartClip to play it, so loading must come before starting. A double beat on a third source,
 * menu music and a randomly timed long layer hang off the same cycle, and timing is shared through
 * static fields that Update refreshes each frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
/// <summary>
/// One bar is treated as 2.285 s throughout: 0.57125 is a quarter of it, 1.1425 is half of it, and
/// 2.281 and 2.18 are slightly shorter offsets from the same bar.
/// </summary>
[Serializable]
public class MusicScript : MonoBehaviour
{
    /// <summary>
    /// Becomes block 0 of Music. In the starting MusicState 1, NextClip cycles through Intro[0] to
    /// Intro[3], so like every block it needs at least four clips, because Clip runs 0 to 3.
    /// </summary>
    public AudioClip[] Intro;
    /// <summary>
    /// Stuiter1 through Stuiter41 become Music[1] to Music[41] in Start. A number N in a
    /// Composition list therefore selects StuiterN, indexed by Clip 0 to 3 in state 2.
    /// </summary>
    public AudioClip[] Stuiter1;
    public AudioClip[] Stuiter2;
    public AudioClip[] Stuiter3;
    public AudioClip[] Stuiter4;
    public AudioClip[] Stuiter5;
    public AudioClip[] Stuiter6;
    public AudioClip[] Stuiter7;
    public AudioClip[] Stuiter8;
    public AudioClip[] Stuiter9;
    public AudioClip[] Stuiter10;
    public AudioClip[] Stuiter11;
    public AudioClip[] Stuiter12;
    public AudioClip[] Stuiter13;
    public AudioClip[] Stuiter14;
    public AudioClip[] Stuiter15;
    public AudioClip[] Stuiter16;
    public AudioClip[] Stuiter17;
    public AudioClip[] Stuiter18;
    public AudioClip[] Stuiter19;
    public AudioClip[] Stuiter20;
    public AudioClip[] Stuiter21;
    public AudioClip[] Stuiter22;
    public AudioClip[] Stuiter23;
    public AudioClip[] Stuiter24;
    public AudioClip[] Stuiter25;
    public AudioClip[] Stuiter26;
    public AudioClip[] Stuiter27;
    public AudioClip[] Stuiter28;
    public AudioClip[] Stuiter29;
    public AudioClip[] Stuiter30;
    public AudioClip[] Stuiter31;
    public AudioClip[] Stuiter32;
    public AudioClip[] Stuiter33;
    public AudioClip[] Stuiter34;
    public AudioClip[] Stuiter35;
    public AudioClip[] Stuiter36;
    public AudioClip[] Stuiter37;
    public AudioClip[] Stuiter38;
    public AudioClip[] Stuiter39;
    public AudioClip[] Stuiter40;
    public AudioClip[] Stuiter41;
    /// <summary>
    /// Played looping on a newly created object by PlayClipMenu when NextClip runs in state 5.
    /// </summary>
    public AudioClip MenuMusic;
    /// <summary>
    /// MusicStart plays one element chosen at random, so the array must hold at least one clip.
    /// </summary>
    public AudioClip[] IntroStab;
    /// <summary>
    /// Loaded for a single bar in state 3, at 0.07 above MusicVolume.
    /// </summary>
    public AudioClip Bullseye;
    /// <summary>
    /// Only element 0 is used, loaded once in state 9.
    /// </summary>
    public AudioClip[] EndLevel;
    /// <summary>
    /// Loaded for a single bar in state 10.
    /// </summary>
    public AudioClip BullFlash;
    /// <summary>
    /// Loaded for a single bar in state 8.
    /// </summary>
    public AudioClip MegaHit;
    /// <summary>
    /// Indexed by Clip in state 7, so it needs four clips.
    /// </summary>
    public AudioClip[] GigaGluddle;
    /// <summary>
    /// Loaded for a single bar in state 4.
    /// </summary>
    public AudioClip Falloff;
    public AudioClip HiAir;
    /// <summary>
    /// Filled in Start with the 42 clip arrays in the order Intro, Stuiter1 to Stuiter41. NextClip
    /// converts Music[Block] back to an Array before indexing it by Clip.
    /// </summary>
    public Array Music;
    /// <summary>
    /// Ordered Music indexes for the current level. State 2 plays four bars of each entry, then
    /// moves to the next entry, and wraps to the start after the last.
    /// </summary>
    public Array Composition;
    /// <summary>
    /// Position in Composition. Start sets it to -1, MusicStart sets it to 0, and NextClip advances
    /// it only when Clip wraps from 3 to 0.
    /// </summary>
    public int CompositionState;
    /// <summary>
    /// Selects the NextClip branch. Values handled there are 1 to 5 and 7 to 10, and BackToStateDos
    /// and BackToStateDosFromGiga move it to 2 or 9.
    /// </summary>
    public int MusicState;
    /// <summary>
    /// A state-3 bar sets it to 1 and a state-2 bar clears it. Two state-3 bars in a row therefore
    /// add the double beat on the second.
    /// </summary>
    public int BullState;
    /// <summary>
    /// Pool from which TriggerLongLayer picks one clip at random.
    /// </summary>
    public AudioClip[] LongLayer;
    /// <summary>
    /// Set to 1 by MusicStart. Update only sequences bars once it is 1.
    /// </summary>
    public int musicStartFlag;
    /// <summary>
    /// Base bar volume, set to 0.28 in Start. Other clips play at offsets from it: Bullseye at
    /// 0.35, the double beat at 0.18 and GigaGluddle at 0.53.
    /// </summary>
    public float MusicVolume;
    public float LongLayerVolume;
    /// <summary>
    /// Cached count used as the exclusive upper bound of Random.Range in TriggerLongLayer.
    /// </summary>
    public int LongLayerLength;
    /// <summary>
    /// Copied from MainLevelScript in Start and used only to choose the Composition.
    /// </summary>
    public int thislevel;
    /// <summary>
    /// Once PlayClipMenu sets it true, Update stops calling NextClip and scheduling StartClip,
    /// although idealTime keeps advancing.
    /// </summary>
    public bool MenuMusicState;
    /// <summary>
    /// soundObject and soundSource form one of the two alternating bar sources, used when Changer
    /// is false.
    /// </summary>
    public GameObject soundObject;
    public AudioSource soundSource;
    /// <summary>
    /// Only refreshed by IsLongLayerPlaying.
    /// </summary>
    public bool LongLayerIsPlaying;
    /// <summary>
    /// Guards state 9 so that EndLevel[0] is loaded only once.
    /// </summary>
    public bool EndlevelAlreadyPlaying;
    /// <summary>
    /// StartClip sets this on the first state-9 bar. After that, Update no longer invokes StartClip
    /// and StartClip does not call Play, so the looping end clip is left alone.
    /// </summary>
    public bool EndlevelAlreadyStarted;
    /// <summary>
    /// soundObject3 and soundSource3 form the other alternating bar source, used when Changer is
    /// true.
    /// </summary>
    public GameObject soundObject3;
    public AudioSource soundSource3;
    /// <summary>
    /// Selects which of soundSource and soundSource3 PlayClip loads and StartClip plays. StartClip
    /// flips it after each play, so consecutive bars alternate sources. It starts false, so the
    /// intro stab goes to soundSource.
    /// </summary>
    public bool Changer;
    /// <summary>
    /// soundObject2 and soundSource2 form a third source for the overlay double beat: PlayClip2
    /// loads it and StartClip plays it when Doublebeat is set. While it is playing, the long layer
    /// overload declines to play.
    /// </summary>
    public GameObject soundObject2;
    public AudioSource soundSource2;
    /// <summary>
    /// Only element 0 is loaded, via PlayClip2.
    /// </summary>
    public AudioClip[] DoubleBeat;
    /// <summary>
    /// Requests StartClip to play soundSource2 at the next bar start, and StartClip clears it
    /// afterwards. While it is true, TriggerLongLayer skips the long layer.
    /// </summary>
    public bool Doublebeat;
    /// <summary>
    /// Music[Block] converted to an Array, recomputed in states 1 and 2 before a clip is taken from
    /// it.
    /// </summary>
    public Array rBlock;
    /// <summary>
    /// Cached length of Composition, used for the CompositionState wrap.
    /// </summary>
    public int Compositionlength;
    /// <summary>
    /// Found through the object named Launchpad in Start. thislevel, Endlevel and state are read
    /// from it.
    /// </summary>
    public MainLevelScript MainLevelScript_Clone;
    public GameObject Launchpad2;
    /// <summary>
    /// Set in state 2 from the GluddleScript thresholds. When true, the particle branch there does
    /// not run.
    /// </summary>
    public bool WeAreFast;
    public GluddleScript gluddleScript;
    /// <summary>
    /// Between Update firings this holds the fixed time of the previous bar trigger. Inside a
    /// firing it briefly holds the delay passed to Invoke. MusicStart seeds it with a small
    /// constant.
    /// </summary>
    public float Timecompare;
    /// <summary>
    /// Running mean of the StartClip timing samples that fall strictly between 0 and 0.015 s.
    /// LatencyCountNo counts those samples.
    /// </summary>
    public float AvgLatency;
    public int LatencyCountNo;
    /// <summary>
    /// Gives Music and Composition empty Arrays before Start runs. The random branch of Start
    /// pushes onto this Composition rather than replacing it.
    /// </summary>
    public MusicScript()
    {
        this.Music = new Array();
        this.Composition = new Array();
    }
    
    /// <summary>
    /// Seeds idealTime and the static MusicEventTime with 400 s. Start copies that 400 into
    /// MusicEventTime and BeatTime. MusicStart replaces idealTime and BeatTime, but MusicEventTime
    /// stays 400 until Update first passes idealTime.
    /// </summary>
    public virtual void Awake()
    {
        MusicScript.MusicEventTime = 400;
        this.idealTime = 400;
        this.AvgLatency = 0;
        this.LatencyCountNo = 0;
    }
    
    /// <summary>
    /// Creates the audio sources, the Music table and the level's Composition, then starts the
    /// intro. It requires a GameObject named Launchpad carrying MainLevelScript, because thislevel
    /// is read from it here.
    /// </summary>
    public virtual void Start()
    {
        this.Launchpad2 = GameObject.Find("Launchpad");
        this.MainLevelScript_Clone = (MainLevelScript) this.Launchpad2.GetComponent(typeof(MainLevelScript));
        this.MusicVolume = 0.28f;
        this.LongLayerVolume = 0.14f;
        this.LongLayerLength = this.LongLayer.Length;
        // Three new scene objects are created, all tagged music. Two are priority-1 sources that
        // alternate bar by bar, and one is a priority-250 source for the double beat; Unity treats
        // a lower priority number as more important.
        this.soundObject = new GameObject("Music Clip");
        this.soundObject.tag = "music";
        this.soundSource = (AudioSource) this.soundObject.AddComponent(typeof(AudioSource));
        this.soundSource.pitch = 1;
        this.soundSource.loop = false;
        this.soundSource.priority = 1;
        this.soundObject3 = new GameObject("Music Clip");
        this.soundSource3 = (AudioSource) this.soundObject3.AddComponent(typeof(AudioSource));
        this.soundSource3.pitch = 1;
        this.soundObject3.tag = "music";
        this.soundSource3.loop = false;
        this.soundSource3.priority = 1;
        this.soundObject2 = new GameObject("Double Beat Music Clip");
        this.soundSource2 = (AudioSource) this.soundObject2.AddComponent(typeof(AudioSource));
        this.soundObject2.tag = "music";
        this.soundSource2.pitch = 1;
        this.soundSource2.loop = false;
        this.soundSource2.priority = 250;
        // The first long layer attempt comes 15 s after start, and PlayLongLayer keeps
        // rescheduling itself from there.
        this.Invoke("PlayLongLayer", 15f);
        GameObject menuMusic = GameObject.Find("MenuMusic");
        if (menuMusic) UnityEngine.Object.Destroy(menuMusic);
        this.LongLayerTime = 15;
        // Order matters: the position in this list is the number used in every Composition, so
        // Intro is 0 and StuiterN is N. Inserting or reordering entries would shift every level's
        // list.
        this.Music = new Array(new object[] {this.Intro, this.Stuiter1, this.Stuiter2, this.Stuiter3, this.Stuiter4, this.Stuiter5, this.Stuiter6, this.Stuiter7, this.Stuiter8, this.Stuiter9, this.Stuiter10, this.Stuiter11, this.Stuiter12, this.Stuiter13, this.Stuiter14, this.Stuiter15, this.Stuiter16, this.Stuiter17, this.Stuiter18, this.Stuiter19, this.Stuiter20, this.Stuiter21, this.Stuiter22, this.Stuiter23, this.Stuiter24, this.Stuiter25, this.Stuiter26, this.Stuiter27, this.Stuiter28, this.Stuiter29, this.Stuiter30, this.Stuiter31, this.Stuiter32, this.Stuiter33, this.Stuiter34, this.Stuiter35, this.Stuiter36, this.Stuiter37, this.Stuiter38, this.Stuiter39, this.Stuiter40, this.Stuiter41});
        // State 1 plays Intro. Clip starts at -1 so that the first NextClip increment gives 0, and
        // Block 0 selects Intro.
        this.MusicState = 1;
        this.Clip = -1;
        this.Block = 0;
        this.thislevel = this.MainLevelScript_Clone.thislevel;
        // Levels 1 to 57 each get a fixed list, with each entry lasting four bars. Level 1, for
        // example, plays Stuiter1 for 8 bars, Stuiter2 for 8, Stuiter3 for 8 and Stuiter4 for 4,
        // then repeats. Any other level number builds a random list in the default case.
        switch (this.thislevel)
        {
            case 1:
            {
                this.Composition = new Array(new object[] {1, 1, 2, 2, 3, 3, 4});
                break;
            }
            case 2:
            {
                this.Composition = new Array(new object[] {1, 1, 2, 2, 3, 3, 4});
                break;
            }
            case 3:
            {
                this.Composition = new Array(new object[] {1, 1, 3, 4, 5, 5, 2, 3, 3, 5, 5});
                break;
            }
            case 4:
            {
                this.Composition = new Array(new object[] {1, 1, 3, 4, 5, 5, 2, 3, 3, 5, 5});
                break;
            }
            case 5:
            {
                this.Composition = new Array(new object[] {1, 1, 3, 4, 5, 5, 2, 3, 3, 5, 5});
                break;
            }
            case 6:
            {
                this.Composition = new Array(new object[] {1, 1, 3, 4, 5, 5, 2, 3, 3, 5, 5});
                break;
            }
            case 7:
            {
                this.Composition = new Array(new object[] {1, 1, 3, 4, 5, 5, 2, 3, 3, 5, 5});
                break;
            }
            case 8:
            {
                this.Composition = new Array(new object[] {3, 4, 2, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 5, 5, 7, 7, 8, 8, 9});
                break;
            }
            case 9:
            {
                this.Composition = new Array(new object[] {7, 7, 8, 9, 5, 5, 7, 7, 8, 8, 9, 3, 4, 2, 3, 5, 5, 6, 6, 4});
                break;
            }
            case 10:
            {
                this.Composition = new Array(new object[] {5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 10, 11, 14, 5, 5, 6, 6, 11, 11, 12, 12});
                break;
            }
            case 11:
            {
                this.Composition = new Array(new object[] {4, 4, 2, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 12:
            {
                this.Composition = new Array(new object[] {7, 10, 10, 11, 11, 7, 1, 1, 2, 2, 3, 3, 4, 2, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 13:
            {
                this.Composition = new Array(new object[] {7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6, 1, 1, 3, 3, 4, 3, 5, 5, 6, 6, 4});
                break;
            }
            case 14:
            {
                this.Composition = new Array(new object[] {5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6, 10, 10, 11, 11, 7});
                break;
            }
            case 15:
            {
                this.Composition = new Array(new object[] {5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 15, 15});
                break;
            }
            case 16:
            {
                this.Composition = new Array(new object[] {3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 10, 11, 15, 5, 5, 6, 6, 10, 10, 11, 11, 7});
                break;
            }
            case 17:
            {
                this.Composition = new Array(new object[] {12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6, 7, 10, 10, 11, 11, 7, 1, 1, 2, 2, 3, 3, 4, 2, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3});
                break;
            }
            case 18:
            {
                this.Composition = new Array(new object[] {6, 6, 14, 14, 15, 15, 16, 16, 17, 17, 18, 18, 7, 8, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 10, 11, 15, 5, 5});
                break;
            }
            case 19:
            {
                this.Composition = new Array(new object[] {14, 15, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 15, 15, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 10, 11, 15, 5, 5, 5, 5, 6, 6});
                break;
            }
            case 20:
            {
                this.Composition = new Array(new object[] {15, 15, 16, 16, 17, 17, 18, 18, 1, 2, 3, 3, 4, 2, 3, 5, 5, 7, 8, 9, 12, 12, 13, 13, 14, 3, 3, 10});
                break;
            }
            case 21:
            {
                this.Composition = new Array(new object[] {1, 2, 2, 3, 3, 4, 2, 3, 5, 5, 12, 12, 13, 13, 15, 15, 16, 16, 17, 17, 18, 18, 5, 5, 15, 15, 16, 16});
                break;
            }
            case 22:
            {
                this.Composition = new Array(new object[] {20, 21, 22, 15, 15, 16, 16, 17, 17, 18, 18, 5, 5, 6, 6, 14, 15, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 14, 14});
                break;
            }
            case 23:
            {
                this.Composition = new Array(new object[] {15, 15, 14, 14, 20, 20, 21, 21, 22, 22, 3, 3, 4, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 24:
            {
                this.Composition = new Array(new object[] {6, 6, 1, 1, 15, 15, 16, 16, 17, 17, 18, 18, 20, 21, 2, 3, 6, 7, 7, 8, 12, 12, 13, 13, 14, 3, 3, 10});
                break;
            }
            case 25:
            {
                this.Composition = new Array(new object[] {9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 15, 15, 16, 16, 17, 17, 18, 18, 3, 3, 4, 3, 5, 5, 6, 6, 4, 7, 7, 8});
                break;
            }
            case 26:
            {
                this.Composition = new Array(new object[] {15, 15, 16, 16, 17, 17, 18, 18, 3, 3, 4, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14});
                break;
            }
            case 27:
            {
                this.Composition = new Array(new object[] {7, 7, 8, 9, 4, 15, 15, 16, 16, 17, 17, 18, 18, 12, 12, 13, 13, 14, 3, 3, 10});
                break;
            }
            case 28:
            {
                this.Composition = new Array(new object[] {15, 15, 16, 16, 17, 17, 18, 18, 19, 19, 20, 20, 21, 21, 22, 22, 5, 5, 6, 6, 4, 7, 7, 8, 9});
                break;
            }
            case 29:
            {
                this.Composition = new Array(new object[] {12, 12, 13, 13, 14, 7, 10, 10, 11, 11, 7, 1, 1, 2, 2, 3, 3, 4, 2, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 19, 20, 21, 22, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 30:
            {
                this.Composition = new Array(new object[] {7, 16, 16, 10, 10, 11, 11, 7, 15, 15, 2, 4, 2, 3, 5, 5, 6, 6, 16, 16, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 31:
            {
                this.Composition = new Array(new object[] {27, 27, 28, 29, 15, 15, 16, 16, 3, 3, 4, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 17, 17, 18, 18});
                break;
            }
            case 32:
            {
                this.Composition = new Array(new object[] {25, 26, 27, 28, 29, 3, 3, 4, 3, 5, 5, 6, 6, 15, 15, 16, 16, 17, 17, 18, 18});
                break;
            }
            case 33:
            {
                this.Composition = new Array(new object[] {17, 17, 18, 18, 7, 7, 8, 8, 1, 5, 5, 14, 14, 5, 5, 6, 6, 15, 15, 16, 16});
                break;
            }
            case 34:
            {
                this.Composition = new Array(new object[] {7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 15, 15, 16, 16, 17, 17, 18, 18, 1, 1, 2, 2, 3, 3, 4, 2, 3, 5, 5, 6, 6, 4});
                break;
            }
            case 35:
            {
                this.Composition = new Array(new object[] {16, 16, 17, 17, 18, 18, 15, 15, 16, 16, 17, 17, 18, 18, 19, 20, 21, 22, 7, 7, 8, 9, 4, 15, 15});
                break;
            }
            case 36:
            {
                this.Composition = new Array(new object[] {7, 7, 25, 26, 27, 28, 29, 8, 9, 4, 15, 15, 16, 16, 17, 17, 18, 18, 7, 7, 8, 9, 4, 16, 17, 18, 18});
                break;
            }
            case 37:
            {
                this.Composition = new Array(new object[] {1, 2, 3, 4, 5, 5, 6, 6, 4, 7, 7, 8, 9, 15, 15, 16, 16, 17, 17, 18, 18});
                break;
            }
            case 38:
            {
                this.Composition = new Array(new object[] {25, 26, 27, 28, 29, 10, 10, 11, 11, 20, 21, 22, 7, 4, 3, 3, 12, 12, 19, 20, 21, 22, 4, 5, 5, 6, 6, 4, 7, 7, 8, 9, 5, 6, 7, 7, 8, 9, 4});
                break;
            }
            case 39:
            {
                this.Composition = new Array(new object[] {12, 12, 15, 15, 16, 16, 17, 17, 18, 18, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3});
                break;
            }
            case 40:
            {
                this.Composition = new Array(new object[] {16, 16, 17, 17, 18, 18, 7, 7, 4, 10, 10, 11, 11, 7, 4, 3, 3, 5, 5, 6, 6, 12, 12, 15, 15});
                break;
            }
            case 41:
            {
                this.Composition = new Array(new object[] {9, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 15, 15, 16, 16, 17, 17, 18, 18, 19, 20, 21, 22, 7, 7, 7, 7});
                break;
            }
            case 42:
            {
                this.Composition = new Array(new object[] {12, 12, 15, 15, 16, 16, 17, 17, 19, 20, 21, 22, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 15, 15, 16, 16, 17, 17, 18, 18, 4, 4, 4, 4, 10, 10, 11, 11, 7, 4, 3, 3});
                break;
            }
            case 43:
            {
                this.Composition = new Array(new object[] {8, 8, 7, 7, 9, 4, 10, 10, 11, 11, 7, 15, 15, 15, 15, 16, 16, 16, 15, 20, 20, 21, 21, 22, 22, 3, 3, 4, 7, 7, 12, 12, 15, 15, 16, 16, 17, 17, 18, 18, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 44:
            {
                this.Composition = new Array(new object[] {7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 6, 6, 4, 7, 7, 15, 15, 16, 16, 17, 17, 18, 18, 6, 6, 4, 7, 7, 15, 15, 16, 16, 17, 17, 18, 18});
                break;
            }
            case 45:
            {
                this.Composition = new Array(new object[] {6, 6, 4, 7, 7, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 15, 15, 16, 16, 17, 17, 18, 18});
                break;
            }
            case 46:
            {
                this.Composition = new Array(new object[] {10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 15, 15, 16, 16, 17, 17, 18, 18, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6, 8, 7, 8, 9, 4});
                break;
            }
            case 47:
            {
                this.Composition = new Array(new object[] {1, 1, 2, 2, 3, 4, 8, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 15, 15, 16, 16, 17, 17, 18, 18, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 48:
            {
                this.Composition = new Array(new object[] {10, 10, 19, 20, 21, 22, 7, 10, 10, 11, 11, 7, 1, 1, 2, 2, 3, 3, 4, 2, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 19, 20, 21, 22, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 49:
            {
                this.Composition = new Array(new object[] {15, 15, 2, 4, 2, 3, 5, 5, 6, 6, 16, 16, 11, 11, 7, 10, 10, 11, 11, 7, 15, 15, 2, 4, 2, 3, 5, 5, 6, 6, 16, 16, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 50:
            {
                this.Composition = new Array(new object[] {15, 15, 16, 16, 3, 3, 4, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 17, 17, 18, 18});
                break;
            }
            case 51:
            {
                this.Composition = new Array(new object[] {5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6, 10, 10, 11, 11, 7});
                break;
            }
            case 52:
            {
                this.Composition = new Array(new object[] {3, 5, 5, 6, 6, 20, 20, 21, 21, 22, 22, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 10, 11, 15, 5, 5, 6, 6, 10, 10, 11, 11, 7});
                break;
            }
            case 53:
            {
                this.Composition = new Array(new object[] {25, 25, 26, 26, 27, 28, 29, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 15, 15});
                break;
            }
            case 54:
            {
                this.Composition = new Array(new object[] {23, 23, 24, 24, 25, 25, 26, 26, 27, 27, 28, 28, 29, 29, 7, 10, 10, 11, 11, 19, 19, 10, 10, 11, 11, 7, 10, 10, 11, 11, 19});
                break;
            }
            case 55:
            {
                this.Composition = new Array(new object[] {7, 10, 10, 11, 11, 7, 1, 1, 2, 2, 3, 3, 4, 2, 3, 5, 5, 6, 6, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 20, 20, 21, 21, 22, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 11, 14, 5, 5, 6, 6});
                break;
            }
            case 56:
            {
                this.Composition = new Array(new object[] {6, 6, 14, 14, 15, 15, 16, 16, 17, 17, 18, 18, 7, 8, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 10, 11, 15, 5, 5});
                break;
            }
            case 57:
            {
                this.Composition = new Array(new object[] {5, 5, 6, 6, 14, 15, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 3, 10, 15, 15, 4, 7, 7, 8, 9, 4, 10, 10, 11, 11, 7, 4, 3, 3, 12, 12, 13, 13, 14, 3, 10, 11, 15, 5, 5});
                break;
            }
            default:
            {
                // Random.Range with int arguments excludes its upper bound, so this draws 1 to 9
                // and every value has a branch. The chosen run of indexes is appended to the empty
                // Composition.
                int segment = UnityEngine.Random.Range(1, 10);
                if (segment == 1)
                {
                    this.Composition.Push(7);
                    this.Composition.Push(10);
                    this.Composition.Push(10);
                    this.Composition.Push(11);
                    this.Composition.Push(11);
                    this.Composition.Push(15);
                    this.Composition.Push(15);
                }
                else
                {
                    if (segment == 2)
                    {
                        this.Composition.Push(23);
                        this.Composition.Push(23);
                        this.Composition.Push(24);
                        this.Composition.Push(24);
                        this.Composition.Push(25);
                        this.Composition.Push(25);
                        this.Composition.Push(26);
                        this.Composition.Push(26);
                    }
                    else
                    {
                        if (segment == 3)
                        {
                            this.Composition.Push(16);
                            this.Composition.Push(16);
                            this.Composition.Push(17);
                            this.Composition.Push(17);
                            this.Composition.Push(18);
                            this.Composition.Push(18);
                        }
                        else
                        {
                            if (segment == 4)
                            {
                                this.Composition.Push(5);
                                this.Composition.Push(5);
                                this.Composition.Push(6);
                                this.Composition.Push(6);
                                this.Composition.Push(4);
                                this.Composition.Push(7);
                                this.Composition.Push(7);
                                this.Composition.Push(8);
                                this.Composition.Push(9);
                            }
                            else
                            {
                                if (segment == 5)
                                {
                                    this.Composition.Push(3);
                                    this.Composition.Push(5);
                                    this.Composition.Push(5);
                                    this.Composition.Push(6);
                                    this.Composition.Push(6);
                                    this.Composition.Push(4);
                                    this.Composition.Push(7);
                                    this.Composition.Push(7);
                                }
                                else
                                {
                                    if (segment == 6)
                                    {
                                        this.Composition.Push(10);
                                        this.Composition.Push(10);
                                        this.Composition.Push(11);
                                        this.Composition.Push(11);
                                        this.Composition.Push(7);
                                        this.Composition.Push(4);
                                        this.Composition.Push(7);
                                        this.Composition.Push(7);
                                    }
                                    else
                                    {
                                        if (segment == 7)
                                        {
                                            this.Composition.Push(1);
                                            this.Composition.Push(1);
                                            this.Composition.Push(2);
                                            this.Composition.Push(2);
                                            this.Composition.Push(3);
                                            this.Composition.Push(4);
                                            this.Composition.Push(8);
                                            this.Composition.Push(7);
                                            this.Composition.Push(8);
                                            this.Composition.Push(9);
                                        }
                                        else
                                        {
                                            if (segment == 8)
                                            {
                                                this.Composition.Push(6);
                                                this.Composition.Push(6);
                                                this.Composition.Push(4);
                                                this.Composition.Push(11);
                                                this.Composition.Push(7);
                                                this.Composition.Push(7);
                                            }
                                            else
                                            {
                                                if (segment == 9)
                                                {
                                                    this.Composition.Push(15);
                                                    this.Composition.Push(15);
                                                    this.Composition.Push(16);
                                                    this.Composition.Push(16);
                                                    this.Composition.Push(17);
                                                    this.Composition.Push(17);
                                                    this.Composition.Push(18);
                                                    this.Composition.Push(18);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The second part draws 1 to 6, and every value has a branch.
                segment = UnityEngine.Random.Range(1, 7);
                if (segment == 1)
                {
                    this.Composition.Push(3);
                    this.Composition.Push(4);
                    this.Composition.Push(12);
                    this.Composition.Push(12);
                    this.Composition.Push(13);
                    this.Composition.Push(13);
                    this.Composition.Push(14);
                    this.Composition.Push(3);
                    this.Composition.Push(3);
                }
                else
                {
                    if (segment == 2)
                    {
                        this.Composition.Push(7);
                        this.Composition.Push(10);
                        this.Composition.Push(10);
                        this.Composition.Push(11);
                        this.Composition.Push(11);
                        this.Composition.Push(19);
                        this.Composition.Push(19);
                        this.Composition.Push(10);
                        this.Composition.Push(10);
                        this.Composition.Push(11);
                        this.Composition.Push(11);
                        this.Composition.Push(19);
                    }
                    else
                    {
                        if (segment == 3)
                        {
                            this.Composition.Push(3);
                            this.Composition.Push(3);
                            this.Composition.Push(5);
                            this.Composition.Push(6);
                            this.Composition.Push(12);
                            this.Composition.Push(12);
                            this.Composition.Push(15);
                            this.Composition.Push(15);
                        }
                        else
                        {
                            if (segment == 4)
                            {
                                this.Composition.Push(15);
                                this.Composition.Push(15);
                                this.Composition.Push(5);
                                this.Composition.Push(5);
                                this.Composition.Push(6);
                                this.Composition.Push(6);
                                this.Composition.Push(15);
                                this.Composition.Push(16);
                                this.Composition.Push(16);
                                this.Composition.Push(17);
                                this.Composition.Push(17);
                            }
                            else
                            {
                                if (segment == 5)
                                {
                                    this.Composition.Push(3);
                                    this.Composition.Push(5);
                                    this.Composition.Push(5);
                                    this.Composition.Push(6);
                                    this.Composition.Push(6);
                                    this.Composition.Push(4);
                                    this.Composition.Push(4);
                                    this.Composition.Push(4);
                                    this.Composition.Push(4);
                                    this.Composition.Push(7);
                                    this.Composition.Push(7);
                                }
                                else
                                {
                                    if (segment == 6)
                                    {
                                        this.Composition.Push(6);
                                        this.Composition.Push(6);
                                        this.Composition.Push(11);
                                        this.Composition.Push(11);
                                        this.Composition.Push(7);
                                        this.Composition.Push(6);
                                        this.Composition.Push(6);
                                        this.Composition.Push(16);
                                        this.Composition.Push(16);
                                        this.Composition.Push(17);
                                        this.Composition.Push(18);
                                        this.Composition.Push(12);
                                        this.Composition.Push(12);
                                    }
                                }
                            }
                        }
                    }
                }
                // The third part draws 1 to 21, but only 1 to 11 have branches, so in 10 of the 21
                // outcomes this part adds nothing. It is the only part that can add Stuiter30 to
                // Stuiter41.
                segment = UnityEngine.Random.Range(1, 22);
                if (segment == 1)
                {
                    this.Composition.Push(30);
                    this.Composition.Push(30);
                }
                else
                {
                    if (segment == 2)
                    {
                        this.Composition.Push(30);
                        this.Composition.Push(30);
                        this.Composition.Push(31);
                        this.Composition.Push(31);
                    }
                    else
                    {
                        if (segment == 3)
                        {
                            this.Composition.Push(32);
                            this.Composition.Push(32);
                        }
                        else
                        {
                            if (segment == 4)
                            {
                                this.Composition.Push(33);
                                this.Composition.Push(33);
                            }
                            else
                            {
                                if (segment == 5)
                                {
                                    this.Composition.Push(34);
                                    this.Composition.Push(34);
                                }
                                else
                                {
                                    if (segment == 6)
                                    {
                                        this.Composition.Push(35);
                                        this.Composition.Push(36);
                                        this.Composition.Push(37);
                                        this.Composition.Push(38);
                                    }
                                    else
                                    {
                                        if (segment == 7)
                                        {
                                            this.Composition.Push(10);
                                            this.Composition.Push(39);
                                        }
                                        else
                                        {
                                            if (segment == 8)
                                            {
                                                this.Composition.Push(40);
                                                this.Composition.Push(40);
                                            }
                                            else
                                            {
                                                if (segment == 9)
                                                {
                                                    this.Composition.Push(39);
                                                }
                                                else
                                                {
                                                    if (segment == 10)
                                                    {
                                                        this.Composition.Push(40);
                                                    }
                                                    else
                                                    {
                                                        if (segment == 11)
                                                        {
                                                            this.Composition.Push(41);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The fourth part draws 1 to 6, and every value has a branch. Draws of 4, 1, 1, 1
                // give 5,5,6,6,4,7,7,8,9 then 3,4,12,12,13,13,14,3,3 then 30,30 then 5,5,6,6,7.
                segment = UnityEngine.Random.Range(1, 7);
                if (segment == 1)
                {
                    this.Composition.Push(5);
                    this.Composition.Push(5);
                    this.Composition.Push(6);
                    this.Composition.Push(6);
                    this.Composition.Push(7);
                }
                else
                {
                    if (segment == 2)
                    {
                        this.Composition.Push(23);
                        this.Composition.Push(23);
                        this.Composition.Push(24);
                        this.Composition.Push(24);
                        this.Composition.Push(25);
                        this.Composition.Push(25);
                        this.Composition.Push(26);
                        this.Composition.Push(26);
                        this.Composition.Push(27);
                        this.Composition.Push(27);
                        this.Composition.Push(28);
                        this.Composition.Push(28);
                        this.Composition.Push(29);
                        this.Composition.Push(29);
                    }
                    else
                    {
                        if (segment == 3)
                        {
                            this.Composition.Push(16);
                            this.Composition.Push(16);
                            this.Composition.Push(17);
                            this.Composition.Push(17);
                            this.Composition.Push(18);
                            this.Composition.Push(10);
                            this.Composition.Push(11);
                            this.Composition.Push(7);
                        }
                        else
                        {
                            if (segment == 4)
                            {
                                this.Composition.Push(18);
                                this.Composition.Push(18);
                                this.Composition.Push(19);
                                this.Composition.Push(19);
                                this.Composition.Push(20);
                                this.Composition.Push(21);
                                this.Composition.Push(22);
                            }
                            else
                            {
                                if (segment == 5)
                                {
                                    this.Composition.Push(8);
                                    this.Composition.Push(9);
                                    this.Composition.Push(8);
                                    this.Composition.Push(9);
                                    this.Composition.Push(10);
                                }
                                else
                                {
                                    if (segment == 6)
                                    {
                                        this.Composition.Push(5);
                                        this.Composition.Push(5);
                                        this.Composition.Push(6);
                                        this.Composition.Push(7);
                                        this.Composition.Push(7);
                                        this.Composition.Push(6);
                                        this.Composition.Push(6);
                                    }
                                }
                            }
                        }
                    }
                }
                MonoBehaviour.print("Composition = " + this.Composition);
                break;
            }
        }
        // MusicStart below overwrites this -1 with 0. The length is cached here for the wrap test
        // in NextClip.
        this.CompositionState = -1;
        this.Compositionlength = this.Composition.length;
        // Both static times take idealTime, which is still Awake's 400. MusicStart replaces
        // BeatTime but not MusicEventTime.
        MusicScript.MusicEventTime = this.idealTime;
        MusicScript.BeatTime = this.idealTime;
        this.MusicStart();
    }
    
    /// <summary>
    /// Drives the bar clock. Each frame it caches Time.time and Time.fixedTime in statics. When
    /// fixed time passes idealTime, it prepares the next bar, schedules its start, and pushes
    /// idealTime about one bar (2.281 s) ahead.
    /// </summary>
    public virtual void Update()
    {
        MusicScript.Timetime = Time.time;
        MusicScript.TimeFixedtime = Time.fixedTime;
        if (MusicScript.TimeFixedtime > this.idealTime)
        {
            // Bars are sequenced only after MusicStart and while no menu music has been started
            // from this class.
            if (this.musicStartFlag == 1 && !this.MenuMusicState)
            {
                // NextClip must run before StartClip fires, because it loads the clip into the
                // source that StartClip is about to play.
                this.NextClip();
                // latency is the time since the previous trigger, and the StartClip delay is a
                // 2.285 s bar minus that, clamped at zero. If the previous trigger was at 10.000
                // and now is 12.290, the elapsed time is 2.290 and the delay of -0.005 becomes 0.
                // An elapsed time of 2.282 gives 0.003.
                float latency = MusicScript.TimeFixedtime - this.Timecompare;
                this.Timecompare = 2.285f - latency;
                if (!(this.Timecompare >= 0)) this.Timecompare = 0;
                // Once the end clip has started, no further StartClip is scheduled, which leaves
                // that clip looping.
                if (!this.EndlevelAlreadyStarted) this.Invoke("StartClip", this.Timecompare);
                // Timecompare returns to holding this trigger's time for the next comparison.
                this.Timecompare = MusicScript.TimeFixedtime;
            }
            // This runs even when no bar was sequenced, so the clock keeps advancing while menu
            // music plays.
            this.idealTime = MusicScript.TimeFixedtime + 2.281f;
            // MusicEventTime is published 0.101 s ahead of the next trigger (2.281 - 2.18).
            MusicScript.MusicEventTime = MusicScript.TimeFixedtime + 2.18f;
        }
        // BeatTime steps by a quarter bar (0.57125 = 2.285 / 4) once Time.time passes it. It is
        // compared against Time.time but rebased on Time.fixedTime.
        if (MusicScript.Timetime > MusicScript.BeatTime) MusicScript.BeatTime = MusicScript.TimeFixedtime + 0.57125f;
    }
    
    /// <summary>
    /// Starts playback: it loads a random IntroStab onto soundSource, since Changer is still false,
    /// and plays it at once through StartClip. It then overwrites the idealTime that StartClip just
    /// set (fixed time + 2.281) with Time.time + 2.285, placing the first Update trigger one bar
    /// later.
    /// </summary>
    public virtual void MusicStart()
    {
        MusicScript.Timetime = Time.time;
        MusicScript.TimeFixedtime = Time.fixedTime;
        this.PlayClip(this.IntroStab[UnityEngine.Random.Range(0, this.IntroStab.Length)], this.MusicVolume);
        // In this first StartClip, idealTime is still 400. The computed latency is therefore
        // negative, or far above 0.015 once fixed time is past about 398 s, so it does not enter
        // AvgLatency.
        this.StartClip();
        this.idealTime = MusicScript.Timetime + 2.285f;
        MusicScript.BeatTime = MusicScript.Timetime + 2.285f;
        // The first Update firing measures elapsed time from this seed. That firing's StartClip
        // delay is therefore roughly 0.03 s minus the level's start time, and clamps to 0 for any
        // later start.
        this.Timecompare = 0.02998162f;
        this.musicStartFlag = 1;
        // Composition begins at its first entry. MusicState is still 1, so Composition is only
        // used once something switches the state to 2.
        this.CompositionState = 0;
    }
    
    /// <summary>
    /// Loads the clip for the coming bar according to MusicState, through PlayClip into the idle
    /// source, and sets the flags that StartClip reads. Clip, counting 0 to 3, is advanced in every
    /// listed state except 5, so the four-bar phase carries across state changes. States 5 and 6
    /// load nothing onto the bar sources, so the StartClip that follows replays whatever that
    /// source last held.
    /// </summary>
    public virtual void NextClip()
    {
        switch (this.MusicState)
        {
            case 1:
            {
                // Wrapping 3 to 0 makes Intro a repeating four-bar loop: -1, 0, 1, 2, 3, 0 and so
                // on.
                if (this.Clip == 3) this.Clip = 0; else this.Clip++;
                // Music stores the arrays as objects, so the element is coerced to an UnityScript
                // Array before indexing. Block is 0 unless state 2 has run.
                this.rBlock = (Array) RuntimeServices.Coerce(this.Music[this.Block], typeof(Array));
                this.PlayClip((AudioClip) this.rBlock[this.Clip], this.MusicVolume);
                break;
            }
            case 2:
            {
                // The composition advances only when a four-bar phrase ends. With Clip at 3 and
                // CompositionState at 6 of a 7-entry list, Clip becomes 0 and CompositionState
                // wraps to 0.
                if (this.Clip == 3)
                {
                    this.Clip = 0;
                    this.CompositionState++;
                    if (this.CompositionState == this.Compositionlength) this.CompositionState = 0;
                }
                else this.Clip++;
                // Reads the boxed int stored in Composition as the Music index for this bar.
                this.Block = RuntimeServices.UnboxInt32(this.Composition[this.CompositionState]);
                this.rBlock = (Array) RuntimeServices.Coerce(this.Music[this.Block], typeof(Array));
                this.PlayClip((AudioClip) this.rBlock[this.Clip], this.MusicVolume);
                // Either GluddleScript threshold, sound level above 70 or Gluddlevelo above 35,
                // loads the double beat onto soundSource2 at 0.1 below the bar volume and requests
                // it for this bar.
                if (GluddleScript.GluddleSoundlevel > 70 || GluddleScript.Gluddlevelo > 35)
                {
                    this.PlayClip2(this.DoubleBeat[0], this.MusicVolume - 0.1f);
                    this.Doublebeat = true;
                    this.WeAreFast = true;
                }
                else
                {
                    this.WeAreFast = false;
                }
                // Clearing BullState means a later state-3 bar starts without the double beat.
                this.BullState = 0;
                // This sets Doublebeat without loading a new clip, so StartClip replays
                // soundSource2's current clip. While Doublebeat is set, the long layer is also
                // skipped.
                if (!this.WeAreFast && MusicScript.WeWantParticles)
                {
                    this.Doublebeat = true;
                    MonoBehaviour.print("Music - Rainbow particles");
                }
                break;
            }
            case 3:
            {
                // Bullseye plays 0.07 above the bar volume. The scheduled return after 1.5 s, less
                // than a bar, moves the state back to 2 (or to 9) before the next trigger, unless
                // MainLevelScript.state is 3 or the state is set to 3 again.
                this.PlayClip(this.Bullseye, this.MusicVolume + 0.07f);
                // BullState is 1 only if the previous bar was also state 3, with no state-2 bar in
                // between.
                if (this.BullState == 1)
                {
                    this.PlayClip2(this.DoubleBeat[0], this.MusicVolume - 0.1f);
                    this.Doublebeat = true;
                }
                this.BullState = 1;
                this.Invoke("BackToStateDos", 1.5f);
                if (this.Clip == 3) this.Clip = 0; else this.Clip++;
                break;
            }
            case 4:
            {
                // This follows the same one-bar pattern as state 3: the clip plays once and
                // BackToStateDos is scheduled 1.5 s out.
                this.PlayClip(this.Falloff, this.MusicVolume);
                this.Invoke("BackToStateDos", 1.5f);
                if (this.Clip == 3) this.Clip = 0; else this.Clip++;
                break;
            }
            case 5:
            {
                // Menu music starts only if no object tagged menumusicfromplay exists.
                // PlayClipMenu then sets MenuMusicState, which stops Update from calling NextClip
                // again.
                if (GameObject.FindGameObjectsWithTag("menumusicfromplay").Length < 1) this.PlayClipMenu(this.MenuMusic, this.MusicVolume);
                break;
            }
            case 7:
            {
                if (this.Clip == 3) this.Clip = 0; else this.Clip++;
                this.PlayClip(this.GigaGluddle[this.Clip], this.MusicVolume + 0.25f);
                // Only the first state-7 bar schedules the return, 18 s later. This class sets
                // GigaBool but never clears it.
                if (!this.GigaBool)
                {
                    this.GigaBool = true;
                    this.Invoke("BackToStateDosFromGiga", 18);
                }
                break;
            }
            case 8:
            {
                this.PlayClip(this.MegaHit, this.MusicVolume);
                this.Invoke("BackToStateDos", 1.5f);
                if (this.Clip == 3) this.Clip = 0; else this.Clip++;
                break;
            }
            case 9:
            {
                if (this.Clip == 3) this.Clip = 0; else this.Clip++;
                // The end clip is loaded once. StartClip then plays it with loop on and sets
                // EndlevelAlreadyStarted, after which Update schedules no more StartClip calls.
                if (!this.EndlevelAlreadyPlaying)
                {
                    MonoBehaviour.print("Play Endclip");
                    this.PlayClip(this.EndLevel[0], this.MusicVolume);
                    this.EndlevelAlreadyPlaying = true;
                }
                break;
            }
            case 10:
            {
                this.PlayClip(this.BullFlash, this.MusicVolume);
                this.Invoke("BackToStateDos", 1.5f);
                if (this.Clip == 3) this.Clip = 0; else this.Clip++;
                break;
            }
        }
    }
    
    /// <summary>
    /// A self-rescheduling timer. It triggers a long-layer attempt in 0.1 s and schedules itself
    /// again 12 to 19 half-bars later, since Random.Range(12, 20) times 1.1425 gives about 13.7 to
    /// 21.7 s. It stops rescheduling once MusicState is 9.
    /// </summary>
    public virtual void PlayLongLayer()
    {
        this.Invoke("TriggerLongLayer", 0.1f);
        float delay = UnityEngine.Random.Range(12, 20) * 1.1425f;
        if (this.MusicState != 9) this.Invoke("PlayLongLayer", delay);
    }
    
    /// <summary>
    /// Picks a random LongLayer element, index 0 to LongLayerLength - 1. It plays that element only
    /// if no double beat is pending and no object tagged tensionsound exists, and the overload it
    /// calls also declines while soundSource2 is playing.
    /// </summary>
    public virtual void TriggerLongLayer()
    {
        int layer = UnityEngine.Random.Range(0, this.LongLayerLength);
        if (!this.Doublebeat && GameObject.FindGameObjectsWithTag("tensionsound").Length == 0)
        {
            this.PlayLongLayer(this.LongLayer[layer], 1, this.LongLayerVolume);
            MonoBehaviour.print("Trigger LongLayer");
        }
        else
        {
            MonoBehaviour.print("Do not trigger LongLayer cause we\'re fast or other double beat or tension!");
        }
    }
    
    /// <summary>
    /// Return path used 1.5 s after single-bar states. It moves to 9 if MainLevelScript reports
    /// Endlevel, otherwise to 2 unless MainLevelScript.state is 3, in which case MusicState is left
    /// as it is. States 5 and 9 are never changed here.
    /// </summary>
    public virtual void BackToStateDos()
    {
        if (this.MusicState != 5 && this.MusicState != 9)
        {
            if (this.MainLevelScript_Clone.Endlevel) this.MusicState = 9; else if (this.MainLevelScript_Clone.state != 3) this.MusicState = 2;
        }
    }
    
    /// <summary>
    /// Works like BackToStateDos, but only state 5 is excluded. It can therefore move state 9 to 2
    /// when Endlevel is false and MainLevelScript.state is not 3.
    /// </summary>
    public virtual void BackToStateDosFromGiga()
    {
        if (this.MusicState != 5)
        {
            if (this.MainLevelScript_Clone.Endlevel) this.MusicState = 9; else if (this.MainLevelScript_Clone.state != 3) this.MusicState = 2;
        }
    }
    
    /// <summary>
    /// Plays on this component's own AudioSource, reached through the audio shortcut, rather than
    /// on any of the created sources, and only while soundSource2 is silent. The volume and
    /// priority are set right after Play.
    /// </summary>
    public virtual void PlayLongLayer(AudioClip sound, float pitch, float volume)
    {
        if (!this.soundSource2.isPlaying)
        {
            this.audio.clip = sound;
            this.audio.Play();
            this.audio.volume = volume;
            this.audio.priority = 250;
        }
    }
    
    /// <summary>
    /// Refreshes LongLayerIsPlaying from this object's own AudioSource, the one the long layer
    /// uses, and logs the result.
    /// </summary>
    public virtual void IsLongLayerPlaying()
    {
        if (this.audio.isPlaying) this.LongLayerIsPlaying = true; else this.LongLayerIsPlaying = false;
        MonoBehaviour.print("LongLayer is playing " + this.LongLayerIsPlaying);
    }
    
    /// <summary>
    /// Only assigns clip and volume to the source the next StartClip will play: soundSource3 when
    /// Changer is true, soundSource otherwise. It does not start playback, and if it is called
    /// twice before a StartClip, the later clip wins.
    /// </summary>
    public virtual void PlayClip(AudioClip sound, float volume)
    {
        if (this.Changer)
        {
            this.soundSource3.clip = sound;
            this.soundSource3.volume = volume;
        }
        else
        {
            this.soundSource.clip = sound;
            this.soundSource.volume = volume;
        }
    }
    
    /// <summary>
    /// Starts the source that PlayClip just loaded, records timing, then flips Changer so the next
    /// bar uses the other source. The previous source is not stopped, so its tail can overlap the
    /// new bar.
    /// </summary>
    public virtual void StartClip()
    {
        if (this.Changer)
        {
            if (!this.EndlevelAlreadyStarted)
            {
                this.soundSource3.Play();
                // In the end state the clip loops, and because EndlevelAlreadyStarted is set
                // below, no later StartClip calls Play on either source.
                if (this.MusicState == 9) this.soundSource3.loop = true;
            }
            // latency equals the time since Update's trigger plus 0.004, because idealTime is
            // trigger + 2.281. Only samples strictly between 0 and 0.015 s enter the running mean
            // avg += (x - avg) / n. For example, avg 0.005 with n becoming 2 and x = 0.011 gives
            // 0.008.
            float latency = MusicScript.TimeFixedtime - this.idealTime + 2.285f;
            if (!(latency <= 0) && !(latency >= 0.015f))
            {
                this.LatencyCountNo++;
                this.AvgLatency = this.AvgLatency + (latency - this.AvgLatency) / this.LatencyCountNo;
            }
            this.Changer = false;
        }
        else
        {
            // This branch mirrors the one above for soundSource, and it hands the next bar to
            // soundSource3.
            if (!this.EndlevelAlreadyStarted)
            {
                this.soundSource.Play();
                if (this.MusicState == 9) this.soundSource.loop = true;
            }
            float latency = MusicScript.TimeFixedtime - this.idealTime + 2.285f;
            if (!(latency <= 0) && !(latency >= 0.015f))
            {
                this.LatencyCountNo++;
                this.AvgLatency = this.AvgLatency + (latency - this.AvgLatency) / this.LatencyCountNo;
            }
            this.Changer = true;
        }
        // idealTime is set again from when the bar actually started, using the fixed time cached
        // by the last Update, so the next trigger counts from the bar start rather than from
        // Update's trigger.
        this.idealTime = MusicScript.TimeFixedtime + 2.281f;
        // The double beat starts together with the bar, and the request is cleared whether or not
        // it was set.
        if (this.Doublebeat) this.soundSource2.Play();
        this.Doublebeat = false;
        if (this.MusicState == 9 && !this.EndlevelAlreadyStarted)
        {
            this.EndlevelAlreadyStarted = true;
            MonoBehaviour.print("Endlevelalreadystarted is true");
        }
    }
    
    /// <summary>
    /// Loads soundSource2 without playing it. StartClip plays it only if Doublebeat is true at the
    /// bar start.
    /// </summary>
    public virtual void PlayClip2(AudioClip sound, float volume)
    {
        this.soundSource2.clip = sound;
        this.soundSource2.volume = volume;
    }
    
    /// <summary>
    /// Creates a new looping priority-5 source on its own object. Setting the component's tag tags
    /// that object menumusicfromplay, which NextClip's state-5 check looks for. MenuMusicState then
    /// halts bar sequencing in Update.
    /// </summary>
    public virtual void PlayClipMenu(AudioClip sound, float volume)
    {
        GameObject musicObject = new GameObject("MenuMusicFromPlay");
        AudioSource source = (AudioSource) musicObject.AddComponent(typeof(AudioSource));
        source.clip = sound;
        source.tag = "menumusicfromplay";
        source.loop = true;
        source.volume = volume;
        source.priority = 5;
        source.Play();
        this.MenuMusicState = true;
    }
    
    public virtual void Main()
    {
    }
    
    /// <summary>
    /// WeWantParticles is static and shared by every MusicScript. It is read in state 2 of
    /// NextClip.
    /// </summary>
    static MusicScript()
    {
        MusicScript.WeWantParticles = false;
    }
    
    /// <summary>
    /// Fixed time after which Update triggers the next bar. Update, StartClip and MusicStart each
    /// set it about one bar ahead.
    /// </summary>
    public float idealTime;
    /// <summary>
    /// Static. Set 0.101 s before the next bar trigger on each firing.
    /// </summary>
    public static float MusicEventTime;
    /// <summary>
    /// Static quarter-bar tick advanced in Update.
    /// </summary>
    public static float BeatTime;
    public float LongLayerTime;
    /// <summary>
    /// Bar position 0 to 3 within the current block, or -1 before the first bar.
    /// </summary>
    public int Clip;
    /// <summary>
    /// Music index currently used in states 1 and 2.
    /// </summary>
    public int Block;
    public bool GigaBool;
    /// <summary>
    /// Timetime and TimeFixedtime are static copies of Time.time and Time.fixedTime taken in each
    /// Update and in MusicStart. StartClip's timing uses these copies, so it sees the values from
    /// the last Update rather than from the moment it runs.
    /// </summary>
    public static float Timetime;
    public static float TimeFixedtime;
    public static bool WeWantParticles;
}

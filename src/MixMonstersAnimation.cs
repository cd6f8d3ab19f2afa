/*
 * Plays a full-screen monster-merge cut-in. Five horizontal bands each slide a monster in from
 * alternating sides, framed by shared line and background materials. A light bar, a summoning
 * circle, a laser and a final monster follow, then the whole object fades and destroys itself.
 * Control runs from Init through a chain of coroutines and UpdateControl.myEvent handlers, each of
 * which removes itself and starts or subscribes the next stage. MixMonstersAnimation.instance must
 * be set before any CutInGroup.Init runs, because each group reads the shared prefabs and
 * materials through it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class MixMonstersAnimation : MonoBehaviour
{
    List<Transform> CutInGroup_T = new List<Transform>();
    List<CutInGroup> CutInGroup = new List<CutInGroup>();
    /// <summary>
    /// Border rotations for the bands; group i uses angles[2i] for its top border and angles[2i+1]
    /// for its bottom border.
    /// </summary>
    List<float> angles = new List<float>();
    /// <summary>
    /// Prefab loaded in Init; each CutInGroup instantiates its two line copies from it through
    /// instance.
    /// </summary>
    public GameObject line_GO = null;
    public GameObject background_GO = null;
    public GameObject light_GO = null;
    /// <summary>
    /// Null-checked in UpdateLastEffect, so the second light is created only once.
    /// </summary>
    public GameObject light_GO2 = null;
    public GameObject finishedEffect = null;
    public GameObject magicCycle = null;
    public Transform finalMonster_t = null;
    public Transform shadow_T = null;
    public Transform laserEffect_T = null;
    /// <summary>
    /// Filled in InitLightEffect. Element 0 alone is flickered by the MagicCycleOn chain, while
    /// MagicRemove fades every element.
    /// </summary>
    public tk2dSprite[] magicPart_tk2ds = null;
    /// <summary>
    /// Runtime copy assigned directly to every line instance, so one color or offset change in
    /// Update reaches all bands at once.
    /// </summary>
    public Material line_Mat = null;
    public Material bg_Mat = null;
    /// <summary>
    /// Set in Init and cleared in DestroyStep; CutInGroup.Init dereferences it and fails if it is
    /// null.
    /// </summary>
    static public MixMonstersAnimation instance = null;
    public GameObject background2 = null;
    public ParticleSystem fireBack = null, fireFront = null, frame = null;
    /// <summary>
    /// A separate list holding the entries of Labyrinth.LevelPlayerMonster as they were when Init
    /// ran.
    /// </summary>
    public List<PlayerMonsterInstance> oldIcons = new List<PlayerMonsterInstance>();
    public int finalMonsterIndex;
    public int monsterCount;
    public int[] integrationIDs;
    float time = 0f;   // for line and background materials
    /// <summary>
    /// Reused for two stages: the light width in UpdateLastEffect, then, after StopParticle resets
    /// it to 0, the fade progress in DestroyStep.
    /// </summary>
    float timeOfLastStep; // for animation
    float lightSize;
    /// <summary>
    /// Starts at 1 while the bands fade in; Update switches it to 2 once the light objects are
    /// built.
    /// </summary>
    int step = 1;

    // --------------------------------------
    public Dictionary<int, Vector3> monsterCutIn_Position = new Dictionary<int, Vector3>()
    {
        {163, new Vector3(1.1f, 0.5f, 0f)},
        {166, new Vector3(-1.1f, -0.4f, 0f)},
        {169, new Vector3(0.75f, -0.5f, 0f)},
        {172, new Vector3(-0.7f, 0.4f, 0f)},
        {175, new Vector3(0.6f, 0, 0f)},
    };

    /// <summary>
    /// Keys must match monsterCutIn_Position, because InitCutInGroup indexes both dictionaries with
    /// the same literal keys; a missing key throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, Vector3> monsterCutIn_Scale = new Dictionary<int, Vector3>()
    {
        {163, new Vector3(2f, 2f, 2f)},
        {166, new Vector3(2f, 2f, 2f)},
        {169, new Vector3(2f, 2f, 2f)},
        {172, new Vector3(2f, 2f, 2f)},
        {175, new Vector3(2f, 2f, 2f)},
    };

    // ------------------------------------------------------------
    public void Init(int[] monsterIDs)
    {
        // Fixed at 5 to match the five hard-coded CutInGroup.Init calls in InitCutInGroup and the
        // size of the angle table.
        monsterCount = 5;
        // Set before InitCutInGroup is started, since every CutInGroup.Init reads line_GO,
        // background_GO and both materials through this static.
        instance = this; 
        integrationIDs = monsterIDs;
        // ---------
        line_GO = Resources.Load("CutIn/EleLine") as GameObject;
        background_GO = Resources.Load("CutIn/Background") as GameObject;
        // Copies are made so fading the color doesn't alter the prefab's shared asset.
        line_Mat = new Material(line_GO.renderer.sharedMaterial);
        bg_Mat = new Material(background_GO.renderer.sharedMaterial);
        // ---
        line_Mat.color = bg_Mat.color = new Color(1, 1, 1, 0);
        // Centres the effect on the GUI camera, at the depth of layer 10.
        transform.position = new Vector3(GUILibObject.guiCamera.transform.position.x, GUILibObject.guiCamera.transform.position.y, GUILib.getLayerZPos(10));
        // ---
        CutInGroup_T = new List<Transform>();
        CutInGroup = new List<CutInGroup>();
        angles = new List<float>();
        oldIcons = new List<PlayerMonsterInstance>();
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
            oldIcons.Add(Labyrinth.LevelPlayerMonster[i]);
        // With monsterCount 5, i runs 0..10. i = 9 matches no branch and adds nothing, so the list
        // becomes [0,175,355,185,5,175,355,185,5,180] with ten entries, and angles[9] is the 180
        // from i = 10.
        for (int i = 0; i <= monsterCount * 2; i++)
        {
            if (i == 0)
                angles.Add(0);
            else if (i == monsterCount * 2)
                angles.Add(180);
            else if (i == 8 || i == 4)
                angles.Add(5);
            else if (i == 7 || i == 3)
                angles.Add(185);
            else if (i == 6 || i == 2)
                angles.Add(355);
            else if (i == 5 || i == 1)
                angles.Add(175);

        }
        // -------------
        for (int i = 0; i < monsterCount; i++)
        {
            // define CutInGroups
            CutInGroup_T.Add(new GameObject().transform);
            // The new component is fetched back so it can be stored in the parallel CutInGroup
            // list at the same index as its transform.
            CutInGroup_T[i].gameObject.AddComponent<CutInGroup>();
            CutInGroup.Add(CutInGroup_T[i].GetComponent<CutInGroup>());
            CutInGroup[i].transform.parent = transform;
            // judge alternates +1 for even groups and -1 for odd groups, so bands start one screen
            // width to the right or left.
            int judge;
            judge = 1;
            if (i % 2 != 0)
                judge = -1;
            // Bands stack downward by height/5 from height/2 - 0.6, and each later band sits 2
            // units nearer the camera. With height 10, group 0 sits at y 4.4 and group 1 at y 2.4.
            CutInGroup[i].transform.localPosition = new Vector3(GUILibObject.width * judge, -GUILibObject.height / monsterCount * i + GUILibObject.height / 2 - 0.6f, 0f - 2 * i);
        }
        // Keeps Update from advancing time until EnabledUpdate re-enables it, after all groups are
        // initialised.
        enabled = false;
        StartCoroutine(InitCutInGroup());
    }

    IEnumerator InitCutInGroup()
    {
        // A zero wait still yields until the next frame, so the five group setups are spread over
        // separate frames.
        yield return new WaitForSeconds(0f);
        // ------- 5 init
        CutInGroup[0].Init(163, monsterCutIn_Position[163], monsterCutIn_Scale[163], 0, angles[0], angles[1], 0);
        yield return new WaitForSeconds(0f);
        CutInGroup[1].Init(166, monsterCutIn_Position[166], monsterCutIn_Scale[166], 1, angles[2], angles[3], 1);
        yield return new WaitForSeconds(0f);
        CutInGroup[2].Init(169, monsterCutIn_Position[169], monsterCutIn_Scale[169], 2, angles[4], angles[5], 2);
        yield return new WaitForSeconds(0f);
        CutInGroup[3].Init(172, monsterCutIn_Position[172], monsterCutIn_Scale[172], 3, angles[6], angles[7], 3);
        yield return new WaitForSeconds(0f);
        CutInGroup[4].Init(175, monsterCutIn_Position[175], monsterCutIn_Scale[175], 4, angles[8], angles[9], 4);
        yield return new WaitForSeconds(0f);
        // -------------
        StartCoroutine(EnabledUpdate(true));
        // SFX
        yield return new WaitForSeconds(0.05f);
        // Sound plays 0.05 s after EnabledUpdate is started, roughly as the first band begins to
        // move.
        AudioController.sfx.Play(Resources.Load("CutIn/Integration") as AudioClip);
    }

    IEnumerator EnabledBoarder()
    {
        // Shows each group's side border shortly after Update enters step 2.
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < CutInGroup.Count; i++)
            CutInGroup[i].RenderLeftRightBoarder_T();
    }

    IEnumerator EnabledUpdate(Boolean isTrue)
    {
        yield return new WaitForSeconds(0.05f);
        // Update resumes before the slides begin. Each group then waits 0.1 s times its index, so
        // group 4 starts 0.4 s after group 0.
        enabled = isTrue;
        for (int i = 0; i < CutInGroup.Count; i++)
            StartCoroutine(CutInGroup[i].DelayToStart());
    }

    IEnumerator CreateElectricity()
    {
        // first electricity
        yield return new WaitForSeconds(0.75f);
        // Random.Range with int arguments excludes the maximum, so the x offset is -2, -1, 0 or 1.
        // Each spawned wave is destroyed after 0.5 s.
        UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(Resources.Load("CutIn/wave billboard 11"), transform.position + new Vector3(UnityEngine.Random.Range(-2, 2), 1, -16), Quaternion.identity) as GameObject, 0.5f);
        // -------
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(0.1f);
            UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate(Resources.Load("CutIn/wave billboard 11"), transform.position + new Vector3(UnityEngine.Random.Range(-2, 2), 1, -16), Quaternion.identity) as GameObject, 0.5f);
        }
        // ------------
    }

    void Update()
    {
        // Guards against running before Init has created the materials.
        if (line_Mat != null)
        {
            // In step 1 time rises 2 per second, reaching 1 after 0.5 s and 2.1 after 1.05 s.
            // After that it falls 3 per second.
            if (step == 1)
                time += Time.deltaTime * 2;
            else
                time -= Time.deltaTime * 3f;

            if (step == 3)
            {

            }
            else if (time < 1.2f)
            {
                // Between 1 and 1.2 the colors are held at full strength; above 1.2 no color is
                // written.
                if (time > 1)
                {
                    line_Mat.color = new Color(1, 1, 1, 1);
                    bg_Mat.color = new Color(0, 0, 0, 0.7f);
                }
                else
                {
                    // mat material color

                    line_Mat.color = new Color(1, 1, 1, time);
                    // Background alpha scales from 0 to 0.7 as time goes from 0 to 1.
                    bg_Mat.color = new Color(0, 0, 0, 0.7f * time);


                    // background2 exists only after step 2. As falling time fades the bands out,
                    // it darkens in inverse: at time 0.5 the lines have alpha 0.5, the band
                    // background 0.35 and background2 0.35. Below 0 it is held at 0.7.
                    if (background2 != null)
                    {
                        background2.renderer.material.color = new Color(0, 0, 0, 0.7f * (1 - time));
                        if (time < 0)
                            background2.renderer.material.color = new Color(0, 0, 0, 0.7f);
                    }
                }
            }

            // Runs once. Time is clamped to 2.2 here and only falls afterwards, and step becomes
            // 2. From 2.2 it takes about 0.33 s to drop below 1.2 and start the fade-out branch.
            if (time > 2.1 && step != 2)
            {
                time = 2.2f;
                // Full-screen dimmer placed 2 units behind the effect, starting transparent.
                background2 = UnityEngine.Object.Instantiate(background_GO, transform.position + new Vector3(0, 0, 2), Quaternion.identity) as GameObject;
                background2.transform.localScale = new Vector3(5, 6, 1);
                background2.renderer.material.color = new Color(0, 0, 0, 0);
                background2.transform.parent = transform;
                // A copy of the background quad used as a vertical light bar. It starts 0 wide and
                // 80 tall, and UpdateLastEffect widens it.
                light_GO = UnityEngine.Object.Instantiate(background_GO, transform.position, Quaternion.identity) as GameObject;
                light_GO.transform.localScale = new Vector3(0, 80f, 1);
                light_GO.transform.parent = transform;
                light_GO.transform.localPosition += new Vector3(0, 0, -13);
                light_GO.renderer.material = new Material(Resources.Load("CutIn/BallLight1") as Material);
                // Hands the light animation to the per-frame event rather than to Update, which
                // keeps running the fade-out.
                UpdateControl.myEvent += UpdateLastEffect;
                // enabled boarder
                StartCoroutine(EnabledBoarder());
                step = 2;
            }

            // The line texture scrolls with time, moving one way while time rises and back while
            // it falls.
            line_Mat.SetTextureOffset("_MainTex", new Vector2(time / 2, 0));

        }
    }

    /// <summary>
    /// Width grows 160 per second. After 0.25 s it passes 40, and the second light is built; the
    /// handler then removes itself, so the width stops just above 40.
    /// </summary>
    void UpdateLastEffect() // draw Ligth
    {
        if (timeOfLastStep < 80)
            timeOfLastStep += Time.deltaTime * 160;
        else
            timeOfLastStep += Time.deltaTime * 80;
        //----
        if (timeOfLastStep < 80)
        {
            light_GO.transform.localScale = new Vector3(timeOfLastStep, 80, 1);

            if (timeOfLastStep > 40 && light_GO2 == null)
            {
                light_GO2 = UnityEngine.Object.Instantiate(background_GO, transform.position, Quaternion.identity) as GameObject;
                light_GO2.transform.localScale = new Vector3(0f, 80f, 1);
                light_GO2.transform.parent = transform;
                light_GO2.transform.localPosition += new Vector3(0, 0, -13);
                light_GO2.renderer.material = new Material(Resources.Load("CutIn/BallLight1") as Material);
                light_GO2.renderer.material.color = new Color(1, 1, 1, 0);
                // light_GO2 starts transparent; the attached component animates it from there.
                light_GO2.AddComponent<AnimateOnce_Alpha>().init(1f, 0.9F, AniEndAction.destroyScript, null);
                // Every band is closed at the same moment the second light appears.
                for (int i = 0; i < this.CutInGroup.Count; i++)
                    StartCoroutine(CutInGroup[i].CloseCutIn());

                // Unsubscribing here ends the width growth, and InitLightEffect continues the
                // sequence.
                UpdateControl.myEvent -= UpdateLastEffect;
                StartCoroutine(InitLightEffect());

            }
        }
    }

    /// <summary>
    /// MagicCycleOn through MagicCycleOn5 alternate fading the first circle sprite in and out at 5
    /// alpha per second, about 0.2 s each. Each handler swaps itself for the next, giving in, out,
    /// in, out, in and ending fully opaque.
    /// </summary>
    void MagicCycleOn()
    {
        magicPart_tk2ds[0].color += new Color(0, 0, 0, Time.deltaTime * 5);
        // The alpha is snapped to exactly 1 and the tint reset to white before handing off, so
        // overshoot from deltaTime doesn't carry into the next phase.
        if (magicPart_tk2ds[0].color.a >= 1)
        {
            magicPart_tk2ds[0].color = new Color(1, 1, 1, 1);
            UpdateControl.myEvent -= MagicCycleOn;
            UpdateControl.myEvent += MagicCycleOn2;
        }
    }

    void MagicCycleOn2()
    {
        magicPart_tk2ds[0].color -= new Color(0, 0, 0, Time.deltaTime * 5);
        if (magicPart_tk2ds[0].color.a <= 0)
        {
            magicPart_tk2ds[0].color = new Color(1, 1, 1, 0);
            UpdateControl.myEvent -= MagicCycleOn2;
            UpdateControl.myEvent += MagicCycleOn3;
        }
    }

    void MagicCycleOn3()
    {
        magicPart_tk2ds[0].color += new Color(0, 0, 0, Time.deltaTime * 5);
        if (magicPart_tk2ds[0].color.a >= 1)
        {
            magicPart_tk2ds[0].color = new Color(1, 1, 1, 1);
            UpdateControl.myEvent -= MagicCycleOn3;
            UpdateControl.myEvent += MagicCycleOn4;
        }
    }

    void MagicCycleOn4()
    {
        magicPart_tk2ds[0].color -= new Color(0, 0, 0, Time.deltaTime * 5);
        if (magicPart_tk2ds[0].color.a <= 0)
        {
            magicPart_tk2ds[0].color = new Color(1, 1, 1, 0);
            UpdateControl.myEvent -= MagicCycleOn4;
            UpdateControl.myEvent += MagicCycleOn5;
        }
    }

    void MagicCycleOn5()
    {
        magicPart_tk2ds[0].color += new Color(0, 0, 0, Time.deltaTime * 5);
        if (magicPart_tk2ds[0].color.a >= 1)
        {
            magicPart_tk2ds[0].color = new Color(1, 1, 1, 1);
            UpdateControl.myEvent -= MagicCycleOn5;

        }
    }

    /// <summary>
    /// Timeline: tint the light and spawn the summoning circle 1.85 below it; 0.2 s later fade the
    /// light over 0.4 s; 1.1 s later create the laser; 0.1 s after that start its growth and
    /// particles.
    /// </summary>
    IEnumerator InitLightEffect()
    {
        light_GO.AddComponent<Animate_Color>().init(new Color[2] { new Color(1f, 1, 1, 1), new Color(0.9f, 1, 1, 1) }, 0.2f,
        CurveMode.linear, 0.2f, AniEndAction.destroyScript, null, 1);
        // magic Cycle
        magicCycle = Instantiate(Resources.Load("CutIn/Summon"), light_GO.transform.position + new Vector3(0, -1.85f, 5), Quaternion.Euler(0, 0, 0)) as GameObject;
        // Gathered here for the flicker chain and for MagicRemove. magicCycle gets no parent, so
        // it outlives this object unless MagicRemove destroys it.
        magicPart_tk2ds = magicCycle.GetComponentsInChildren<tk2dSprite>();
        UpdateControl.myEvent += MagicCycleOn;
        // -------------
        yield return new WaitForSeconds(0.2f);
        // light off
        light_GO.AddComponent<Animate_Color>().init(new Color[2] { new Color(0.9f, 1, 1, 1), new Color(0.9f, 1, 1, 0) }, 0.4f,
            CurveMode.linear, 0.4f, AniEndAction.destroyScript, null, 1);
        // ----
        yield return new WaitForSeconds(1.1f);
        // create 'light laser'
        GameObject laser = UnityEngine.Object.Instantiate(Resources.Load("CutIn/LaserEffect"), new Vector3(2, 0, light_GO.transform.position.z - 5), Quaternion.identity) as GameObject;
        // Parenting to this object means the laser is removed when DestroyStep destroys the
        // object.
        laserEffect_T = laser.transform;
        laserEffect_T.parent = transform;
        yield return new WaitForSeconds(0.1f);
        UpdateControl.myEvent += UpdateLaserEffect;
        laserEffect_T.GetComponentsInChildren<ParticleSystem>()[0].Play();
    }

    /// <summary>
    /// x grows 15 per second and is capped at 3; y grows 5 per second. Crossing 0.5 on y ends this
    /// stage.
    /// </summary>
    void UpdateLaserEffect()
    {
        laserEffect_T.localScale += new Vector3(3 * Time.deltaTime * 5, 0.5f * Time.deltaTime * 10, 0);


        if (laserEffect_T.localScale.x > 3)
            laserEffect_T.localScale = new Vector3(3, laserEffect_T.localScale.y, laserEffect_T.localScale.z);

        if (laserEffect_T.localScale.y > 0.5f)
        {
            // Translate works in the light's local space, pushing it 10 units along negative z so
            // it draws in front of the laser.
            light_GO.transform.Translate(0, 0, -10);
            StartCoroutine(DelayTocallLightFallOut());
            laserEffect_T.localScale = new Vector3(laserEffect_T.localScale.x, 0.5f, laserEffect_T.localScale.z);
            laserEffect_T.GetComponentsInChildren<ParticleSystem>()[0].Stop();
            UpdateControl.myEvent -= UpdateLaserEffect;
        }
    }

    /// <summary>
    /// Removes the running fade so the solid color set next isn't overwritten. Destroy takes effect
    /// at the end of the frame, so the new Animate_Color added later in this coroutine doesn't
    /// collide with it.
    /// </summary>
    IEnumerator DelayTocallLightFallOut()
    {
        Destroy(light_GO.GetComponent<Animate_Color>());
        light_GO.renderer.material.color = new Color(0.95f, 1, 1, 1);
        yield return new WaitForSeconds(0.1f);

        // magic Cycle
        magicCycle.GetComponentsInChildren<Renderer>()[1].enabled = true;
        magicCycle.GetComponentsInChildren<Renderer>()[2].enabled = true;

        GameObject brust2 = Instantiate(Resources.Load("AuraStream_Loop"), new Vector3(2, -5, -40), Quaternion.identity) as GameObject;
        // The burst effect removes itself after 4 s, independent of this object's lifetime.
        Destroy(brust2, 4);
        light_GO.AddComponent<Animate_Color>().init(new Color[2] { new Color(0.95f, 1, 1, 1), new Color(0.95f, 1, 1, 0) }, 0.2f,
        CurveMode.linear, 0.2f, AniEndAction.destroyScript, null, 1);
        // actions
        yield return new WaitForSeconds(0f);
        // createMonster
        CreateMonster(transform);

        yield return new WaitForSeconds(0f);

        // The laser starts shrinking 0.1 s after the monster appears.
        yield return new WaitForSeconds(0.1f);
        UpdateControl.myEvent += UpdateBrust;
        
    }

    void UpdateBrust()
    {
        // Shrinks at 15 per second, so a width of 3 reaches 0 in 0.2 s. The first renderer is then
        // hidden and the handler removes itself.
        laserEffect_T.localScale -= new Vector3(3 * Time.deltaTime * 5, 0, 0);
        if (laserEffect_T.localScale.x <= 0)
        {
            laserEffect_T.GetComponentsInChildren<Renderer>()[0].enabled = false;
            UpdateControl.myEvent -= UpdateBrust;
        }
    }


    /// <summary>
    /// The null check lets the final monster be created only once. It is drawn at size 2, its
    /// texture is replaced, and it is placed 14 units nearer the camera.
    /// </summary>
    void CreateMonster(Transform t)
    {
        // create Monster
        if (finalMonster_t == null)
        {
            float newWidth = 0;
            float newHeight = 0;

            finalMonster_t = Labyrinth.DrawGUIEnemy(293, ref newWidth, ref newHeight, 2f);
            finalMonster_t.renderer.material.mainTexture = Resources.Load("MonsterTextures/666n") as Texture;
            // ----
            finalMonster_t.parent = transform;
            finalMonster_t.localPosition = new Vector3(0, 0, -14);

            // Stopping Update keeps it from overwriting the line and dimmer colors set just after.
            enabled = false;
            // Every band line shares line_Mat, so this one assignment hides all of them at once.
            line_Mat.color = new Color(1, 1, 1, 0);
            background2.renderer.material.color = new Color(0, 0, 0, 0.7f);
            // color from front
            {
                StartCoroutine(MonstrColorChangeForActive());
            }
        }
    }

    /// <summary>
    /// Waits 0.2 s, then starts the teardown through GoToDestroyStep and StopParticle.
    /// </summary>
    IEnumerator MonstrColorChangeForActive()
    {
        yield return new WaitForSeconds(0.2f);
        // goToDestroy
        GoToDestroyStep(); 
    }   


    /// <summary>
    /// Timeline: 1.3 s after start, spawn the energy effect at the monster and begin DestroyStep;
    /// 0.2 s later fade the monster over 0.3 s, remove the first Flash component and begin
    /// MagicRemove.
    /// </summary>
    IEnumerator StopParticle()
    {
        yield return new WaitForSeconds(1.3f);
        //pressure Effect
        UnityEngine.Object.Instantiate(Resources.Load("CutIn/MonsterEnergy"), finalMonster_t.position, Quaternion.identity);
        // destroy effect
        timeOfLastStep = 0f;
        // timeOfLastStep was reset just above, so DestroyStep measures from 0.
        UpdateControl.myEvent += DestroyStep;
        
        yield return new WaitForSeconds(0.2f);
        finalMonster_t.gameObject.AddComponent<Animate_Color>().init(new Color[2] { new Color(1, 1, 1, 1), new Color(1, 1, 1, 0) }, 0.3f,
        CurveMode.linear, 0.3f, AniEndAction.destroyGO, null, 1);
        // remove remain Monster
        Destroy(magicCycle.GetComponentsInChildren<Flash>()[0]);
        UpdateControl.myEvent += MagicRemove;
    }

    /// <summary>
    /// Fades every circle sprite at 4 alpha per second. The first sprite to reach 0 unsubscribes
    /// the handler and destroys the whole circle.
    /// </summary>
    void MagicRemove()
    {
        foreach (tk2dSprite tk2d in magicPart_tk2ds)
        {
            tk2d.color -= new Color(0, 0, 0, Time.deltaTime * 4);
            if (tk2d.color.a <= 0)
            {
                UpdateControl.myEvent -= MagicRemove;
                Destroy(magicCycle);
            }
        }
    }

    void GoToDestroyStep()
    {
        StartCoroutine(StopParticle());
    }

    /// <summary>
    /// Progress rises 1.5 per second, so the object is destroyed about 1 s after DestroyStep
    /// starts. At progress 0.5 the dimmer alpha is 0.35.
    /// </summary>
    void DestroyStep()
    {
        timeOfLastStep += Time.deltaTime * 1.5f;
        if (timeOfLastStep > 0)
        {
            if (timeOfLastStep > 1.5f)
            {
                UpdateControl.myEvent -= DestroyStep;
                // Clears the static before destruction, so any later CutInGroup.Init needs a fresh
                // Init call.
                instance = null;
                Destroy(gameObject);
            }
            else
                background2.renderer.material.color = new Color(0, 0, 0, 0.7f * (1-timeOfLastStep));
        }
    }
}


// ---------
public class CutInGroup : MonoBehaviour
{
    /// <summary>
    /// Border prefab loaded in Init and instantiated three times: top, bottom and side.
    /// </summary>
    GameObject boarder;
    /// <summary>
    /// Monster_T is parented under dummyMonster_T. The dummy carries the eased slide, and the
    /// monster carries the slow drift on top of it.
    /// </summary>
    public Transform dummyMonster_T = null; public Transform Monster_T = null; public Renderer Monster_R = null;
    public Transform upLight_T; public Transform downLight_T;
    Transform leftRightBoarder_T = null;
    /// <summary>
    /// Group order. It sets the start delay in DelayToStart (0.1 s × index) and the first-leg
    /// duration in UpdateToCenter (1 - 0.1 × index s).
    /// </summary>
    float _index;
    /// <summary>
    /// The x the dummy eases toward. It starts at the cut-in position and is shifted by half a
    /// screen width once in UpdateToCenter.
    /// </summary>
    Vector3 targetPos;
    /// <summary>
    /// True for groups placed at positive x; these use UpdatetoLeft and move toward negative x.
    /// </summary>
    Boolean isLeft = false;
    float time, speed;

    /// <summary>
    /// Requires MixMonstersAnimation.instance to be set, since the line and background copies come
    /// from it.
    /// </summary>
    public void Init(int mondterId, Vector3 position, Vector3 scale, int groupID, float angleUp, float angleDown, float index)
    {
        _index = index;
        boarder = Resources.Load("CutIn/CutInBoarder") as GameObject;
        float newWidth = 0;
        float newHeight = 0;
        // --
        speed = 1;
        targetPos = position;
        Monster_T = Labyrinth.DrawGUIEnemy(mondterId, ref newWidth, ref newHeight, 1f);
        Monster_T.parent = transform;
        Monster_T.localPosition = position;
        Monster_T.localScale = scale;


        // top line
        Transform line_up = (Instantiate(boarder, new Vector3(100, 100, 100), Quaternion.identity) as GameObject).transform;
        // Borders are instantiated far off-screen, then reparented and placed by local
        // coordinates.
        line_up.parent = transform;
        line_up.transform.localEulerAngles = new Vector3(0, 0, angleUp);
        // The top border sits height/10 above the band centre and 0.4 units behind.
        line_up.transform.localPosition = new Vector3(0, GUILibObject.height / 10, 0.4f);
        // The line copy is parented to the main animation object, not to this group. It uses that
        // object's x and the border's world y, 11 units nearer the camera, so deactivating the
        // group in CloseCutIn doesn't hide it; only line_Mat's alpha does.
        GameObject Eleline_new_t = Instantiate(MixMonstersAnimation.instance.line_GO, new Vector3(MixMonstersAnimation.instance.transform.position.x, line_up.position.y, MixMonstersAnimation.instance.transform.position.z - 11), Quaternion.Euler(line_up.transform.localEulerAngles)) as GameObject;
        Eleline_new_t.transform.parent = MixMonstersAnimation.instance.transform;
        // The shared material instance is assigned, so Update's fades reach every line.
        Eleline_new_t.renderer.material = MixMonstersAnimation.instance.line_Mat;
        // botton line
        Transform line_down = (Instantiate(boarder, new Vector3(100, 100, 100), Quaternion.identity) as GameObject).transform;
        line_down.parent = transform;
        line_down.transform.localEulerAngles = new Vector3(0, 0, angleDown);
        line_down.transform.localPosition = new Vector3(0, -GUILibObject.height / 10, 0.4f);
        Eleline_new_t = Instantiate(MixMonstersAnimation.instance.line_GO, new Vector3(MixMonstersAnimation.instance.transform.position.x, line_down.position.y, MixMonstersAnimation.instance.transform.position.z - 11), Quaternion.Euler(line_down.transform.localEulerAngles)) as GameObject;
        Eleline_new_t.transform.parent = MixMonstersAnimation.instance.transform;
        Eleline_new_t.renderer.material = MixMonstersAnimation.instance.line_Mat;
        // background
        GameObject background_t = Instantiate(MixMonstersAnimation.instance.background_GO, transform.position, Quaternion.identity) as GameObject;
        // Shares bg_Mat for the same reason the lines share line_Mat.
        background_t.renderer.material = MixMonstersAnimation.instance.bg_Mat;
        background_t.transform.parent = transform;
        background_t.transform.localPosition = new Vector3(0, 0, 0.05f);

        // monster attach to dummyMonster
        dummyMonster_T = new GameObject().transform;
        // The dummy is placed at the monster's world position before reparenting. Setting parent
        // keeps world position, so the monster doesn't jump.
        dummyMonster_T.position = Monster_T.position;
        Monster_T.parent = dummyMonster_T;
        dummyMonster_T.parent = transform;
        // Reads the ±width x set by MixMonstersAnimation.Init, so it must run before the final
        // line resets x to 0. With width 10, a positive group pushes the dummy 9 units further out
        // and the monster another 1.
        if (transform.localPosition.x > 0)
        {
            dummyMonster_T.position += new Vector3(GUILibObject.width - 1, 0, 0);
            Monster_T.position += new Vector3(GUILibObject.width * 0.1f, 0, 0);
            isLeft = true;
        }
        else
        {
            dummyMonster_T.position -= new Vector3(GUILibObject.width - 1, 0, 0);
            Monster_T.position -= new Vector3(GUILibObject.width * 0.1f, 0, 0);
            isLeft = false;
        }
        // ------- real boarder
        leftRightBoarder_T = (Instantiate(boarder, new Vector3(100, 100, 100), Quaternion.identity) as GameObject).transform;
        leftRightBoarder_T.parent = transform;
        if (isLeft)
            leftRightBoarder_T.transform.localEulerAngles = new Vector3(0, 0, 90);
        else
            leftRightBoarder_T.transform.localEulerAngles = new Vector3(0, 0, -90);
        // Hidden until RenderLeftRightBoarder_T is called from EnabledBoarder after step 2 begins.
        leftRightBoarder_T.renderer.enabled = false;
        leftRightBoarder_T.transform.localPosition = new Vector3(0, 0, 0.4f);
        // position offset
        transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
    }

    /// <summary>
    /// Fires once. Group 0 waits 1.0 s and group 4 waits 0.6 s, then targetPos moves half a width
    /// along the travel direction. Speed drops from 1 to about 0.714 for the second leg, and the
    /// handler removes itself.
    /// </summary>
    void UpdateToCenter()
    {
        time += Time.deltaTime;
        if (time > 1 - _index * 0.1f)
        {
            time = 0;
            if (isLeft)
                targetPos -= new Vector3(GUILibObject.width / 2, 0, 0);
            else
                targetPos += new Vector3(GUILibObject.width / 2, 0, 0);
            speed = speed / 1.4f;
            UpdateControl.myEvent -= UpdateToCenter;
        }
    }

    public IEnumerator CloseCutIn()
    {
        yield return new WaitForSeconds(0.1f);
        // Slide handlers are removed before deactivating, so they don't keep running on an
        // inactive group.
        DestoryGameObject();
        gameObject.SetActive(false);
    }

    public IEnumerator DelayToStart()
    {
        // The stagger is 0.1 s per index, so group 4 starts 0.4 s after group 0.
        yield return new WaitForSeconds(0.1f * _index);
        if (isLeft)
            UpdateControl.myEvent += UpdatetoLeft;
        else
            UpdateControl.myEvent += UpdatetoRight;
        UpdateControl.myEvent += UpdateToCenter;
    }

    void UpdatetoLeft()
    {
        // The factor is 9 × deltaTime × speed, a frame-rate dependent ease. At 60 fps and speed 1,
        // the dummy covers 15% of the remaining x distance each frame; y and z are kept.
        dummyMonster_T.localPosition = Vector3.Lerp(dummyMonster_T.localPosition, new Vector3(targetPos.x, dummyMonster_T.localPosition.y, dummyMonster_T.localPosition.z), 9 * Time.deltaTime * speed);
        // Translate uses the monster's local space, adding a 0.05 units per second drift under the
        // eased slide.
        Monster_T.transform.Translate(-0.05f * Time.deltaTime, 0, 0);
    }

    void UpdatetoRight()
    {
        dummyMonster_T.localPosition = Vector3.Lerp(dummyMonster_T.localPosition, new Vector3(targetPos.x, dummyMonster_T.localPosition.y, dummyMonster_T.localPosition.z), 9 * Time.deltaTime * speed);
        Monster_T.transform.Translate(0.05f * Time.deltaTime, 0, 0);
    }

    public void RenderLeftRightBoarder_T()
    {
        leftRightBoarder_T.renderer.enabled = true;
    }


    /// <summary>
    /// Only unsubscribes the two slide handlers; CloseCutIn deactivates the group itself.
    /// </summary>
    void DestoryGameObject()
    {
        //destroy delegates
        UpdateControl.myEvent -= UpdatetoLeft;
        UpdateControl.myEvent -= UpdatetoRight;
    }
}

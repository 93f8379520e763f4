/*
 * Places up to thirteen GUITexture name tags over matching world targets, pairing each tag with
 * the numbered static target slot of the same index. Awake parks every tag at -1000 on each axis
 * and disables it. Start pushes the pixel inset of each Enemytag object far to the left. Each
 * frame Update reads the shared static tagFlag. At 1 it enables each tag whose target slot is set
 * and moves the tag to that target's viewport position; at 0 it parks all tags again; at any other
 * value nothing changes.
 */
using System;
using UnityEngine;

[Serializable]
public class Name_tag_script : MonoBehaviour
{
    public GUITexture Nametag;
    public GUITexture Nametag1;
    public GUITexture Nametag2;
    public GUITexture Nametag3;
    public GUITexture Nametag4;
    public GUITexture Nametag5;
    public GUITexture Nametag6;
    public GUITexture Nametag7;
    public GUITexture Nametag8;
    public GUITexture Nametag9;
    public GUITexture Nametag10;
    public GUITexture Nametag11;
    public GUITexture Nametag12;
    public float maxTargetDistance;
    public Camera mainCamera;
    public static Transform[] target;
    /// <summary>
    /// These static slots are shared by every instance, and no code in this class writes them,
    /// since Update only reads them. Each targetN drives NametagN, and a null slot leaves its tag
    /// untouched.
    /// </summary>
    public static Transform target0;
    public static Transform target1;
    public static Transform target2;
    public static Transform target3;
    public static Transform target4;
    public static Transform target5;
    public static Transform target6;
    public static Transform target7;
    public static Transform target8;
    public static Transform target9;
    public static Transform target10;
    public static Transform target11;
    public static Transform target12;
    public Name_tag_script()
    {
        this.maxTargetDistance = 1000;
    }

    /// <summary>
    /// This static switch is read by every instance's Update each frame: 1 places tags over their
    /// targets, 0 parks them off-screen, and other values freeze them.
    /// </summary>
    public static int tagFlag = 1;
    // Move tags out of inital position
    public virtual void Awake()
    {
        // GUITexture placement uses viewport coordinates from 0 to 1, so -1000 on every axis keeps
        // a tag far outside the visible area even while it is enabled.
        this.Nametag.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag1.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag2.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag3.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag4.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag5.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag6.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag7.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag8.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag9.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag10.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag11.transform.position = new Vector3(-1000, -1000, -1000);
        this.Nametag12.transform.position = new Vector3(-1000, -1000, -1000);

        //Disable nametags

        this.Nametag.enabled = false;
        this.Nametag1.enabled = false;
        this.Nametag2.enabled = false;
        this.Nametag3.enabled = false;
        this.Nametag4.enabled = false;
        this.Nametag5.enabled = false;
        this.Nametag6.enabled = false;
        this.Nametag7.enabled = false;
        this.Nametag8.enabled = false;
        this.Nametag9.enabled = false;
        this.Nametag10.enabled = false;
        this.Nametag11.enabled = false;
        this.Nametag12.enabled = false;
    }
    public virtual void Start()
    {
        // Every object tagged Enemytag needs a GUITexture component here, because its guiTexture
        // is read without a null check.
        GameObject[] enemyTags = GameObject.FindGameObjectsWithTag("Enemytag");
        for (int i = 0; i < enemyTags.Length; i++)
        {
            // Rect is a struct, so the inset is copied, changed and written back. Assigning x
            // through the property directly would not compile.
            Rect inset = enemyTags[i].guiTexture.pixelInset;
            // Moving the inset 3000 pixels left shifts the drawn texture off screen while leaving
            // the object's transform position as it was.
            inset.x = -3000;
            enemyTags[i].guiTexture.pixelInset = inset;
        }
    }
    public virtual void Update()
    {
        // Tags are enabled here but never disabled, so after a tag has shown once, only the
        // tagFlag 0 branch moves it out of sight.
        if (tagFlag == 1)
        {
            // A Unity object tests false when it is null or destroyed, so a missing tag or a
            // destroyed target skips this pair for the frame.
            if (this.Nametag && Name_tag_script.target0)
            {
                //Enable Nametag on target visible
                this.Nametag.enabled = true;
                // The result is in viewport fractions, so a target at the screen centre gives x
                // and y of 0.5. If a target slot later becomes null, its tag keeps its last
                // position.
                this.Nametag.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target0.position);
            }
            if (this.Nametag1 && Name_tag_script.target1)
            {
                this.Nametag1.enabled = true;
                this.Nametag1.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target1.position);
            }
            if (this.Nametag2 && Name_tag_script.target2)
            {
                this.Nametag2.enabled = true;
                this.Nametag2.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target2.position);
            }
            if (this.Nametag3 && Name_tag_script.target3)
            {
                this.Nametag3.enabled = true;
                this.Nametag3.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target3.position);
            }
            if (this.Nametag4 && Name_tag_script.target4)
            {
                this.Nametag4.enabled = true;
                this.Nametag4.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target4.position);
            }
            if (this.Nametag5 && Name_tag_script.target5)
            {
                this.Nametag5.enabled = true;
                this.Nametag5.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target5.position);
            }
            if (this.Nametag6 && Name_tag_script.target6)
            {
                this.Nametag6.enabled = true;
                this.Nametag6.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target6.position);
            }
            if (this.Nametag7 && Name_tag_script.target7)
            {
                this.Nametag7.enabled = true;
                this.Nametag7.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target7.position);
            }
            if (this.Nametag8 && Name_tag_script.target8)
            {
                this.Nametag8.enabled = true;
                this.Nametag8.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target8.position);
            }
            if (this.Nametag9 && Name_tag_script.target9)
            {
                this.Nametag9.enabled = true;
                this.Nametag9.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target9.position);
            }
            if (this.Nametag10 && Name_tag_script.target10)
            {
                this.Nametag10.enabled = true;
                this.Nametag10.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target10.position);
            }
            if (this.Nametag11 && Name_tag_script.target11)
            {
                this.Nametag11.enabled = true;
                this.Nametag11.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target11.position);
            }
            // The nested checks behave the same as the combined test used for the other twelve
            // pairs.
            if (this.Nametag12)
            {
                if (Name_tag_script.target12)
                {
                    this.Nametag12.enabled = true;
                    this.Nametag12.transform.position = Camera.main.WorldToViewportPoint(Name_tag_script.target12.position);
                }
            }
        }
        else
        {
            // Tags are only moved here, not disabled, so setting tagFlag back to 1 repositions
            // them on the next frame with no other step.
            if (tagFlag == 0)
            {
                this.Nametag.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag1.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag2.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag3.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag4.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag5.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag6.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag7.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag8.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag9.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag10.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag11.transform.position = new Vector3(-1000, -1000, -1000);
                this.Nametag12.transform.position = new Vector3(-1000, -1000, -1000);
            }
        }
    }
}

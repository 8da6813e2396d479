/*
 * Shared game state lives in one lazily created singleton made of public fields. These include
 * flags for each stage of a cleaning sequence (dirt, tyres, soap, water, towel, shiner, cracks),
 * selected sticker, addon, light, smiley, background, truck and car indices with offsets, and name
 * and position lists. Scripts read and write the fields directly through Instance. It is a plain
 * C# object, so values survive scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GameManager
{

    private static GameManager instance;

    /// <summary>
    /// Private so that code outside the class can obtain the object only through Instance.
    /// </summary>
    private GameManager()
    {
    }

    public static GameManager Instance
    {
        get
        {
            // The first read creates the object, and every later read returns that same object.
            if (instance == null)
            {
                instance = new GameManager();
            }

            return instance;
        }
    }

    public float barProg;
    public Texture2D texture;
    public string link;
    public string boolyesno;
    public int currentaddnumber;
    /// <summary>
    /// These start as empty strings rather than null, so comparisons and length checks work before
    /// any value is assigned.
    /// </summary>
    public string henName = string.Empty;
    public List<Vector3> newpos = new List<Vector3>();
    public List<string> chickno = new List<string>();
    public List<string> chickenNameCheck = new List<string>();
    public List<string> chickenList = new List<string>();

    public bool rect1 = true; //first container
    public bool rect2 = true; //second container

    public bool b_FirstTimeGame;
    public bool b_IsFirstTime;
    public bool b_ratingDialogShown;
    public bool b_OneDirtDone, b_TwoDirtDone, b_ThreeDirtDone, b_FourDirtDone, b_FiveDirtDone, b_SixDirtDone;
    public bool b_DirstCompleted;
    public bool b_SecondTyreDone, b_ThirdTyreDone, b_FirstTyreDone, b_AllTyreDone;
    public bool b_SoapFirstPos, b_SoapCompleted, b_SoapUpdateStopper;
    public bool b_WaterShowerDone, b_WaterShowerFirst, b_WaterCompleted;
    public bool b_TowelDone, b_TowelCompleted;
    public bool b_ShinerDone, b_ShinerCompleted;
    public bool b_CrackFirstDone, b_CrackSecondDone, b_AllCrackDone;
    public bool b_ExitDialogEnable;
    public bool b_BtnEnabled;

    public int i_SelectedSticker, i_SelectedAddon, i_SelectedLight, i_SelectedSmiley, i_SelectedBg;
    public float f_StickerX, f_StickerY, f_SmileyX, f_SmileyY, f_AddonX, f_AddonY;

    public string randomChicken = string.Empty;
    public string HenDragName = string.Empty;
    public string colliderCheck = string.Empty;


    public Vector3 v_LastPosition = Vector3.zero, v_CurrentPosition = Vector3.zero;

    //Utensil Start Variables
    public float f_SoapDummyValue, f_ShowerDummyValue;
    //Utensil End Variables


    //Dress Up Start Variables
    public int i_TruckNo = 1;
    public int i_TruckColorNo = 3;
    //Dress Up End Variables

    //Car Start Variables//
    public int i_SelectedCar = 1;
    public int i_SelectedColor = 1;
    public int i_SelectedTyre = 1;

    //Car End Variables//


    public bool isCarrotEnabled;
    /// <summary>
    /// A scene object destroyed on scene unload still stays referenced here, but it compares equal
    /// to null in Unity.
    /// </summary>
    public GameObject HandObject;

    //Info Dialog Variables//
    public string s_DialogObjectName = string.Empty;
    //Info Dialog Variables//
}

/*
 * Reveals one comic page's nine panel objects in sequence. Init reads a per-page config of
 * key,value lines into the nine order fields and two delays, queues each included panel hidden
 * into paseObjects and hides each excluded one, then starts AnimatePage, which activates them one
 * at a time with waits. A first tap shows every panel at once; the next tap resets the page and
 * asks comic_book for the next one. The bIscomic_book_page_Running flag on comic_book tells both
 * sides whether a reveal is still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class comic_book_page : MonoBehaviour {
    /// <summary>
    /// Reveal settings for the nine panels: -1 hides a panel and 1 to 9 include it. Only inclusion
    /// matters, because panels are queued in field order, so pase1_panel2_1 = 1 still comes after
    /// pase1_panel1_1 when both are included.
    /// </summary>
    public int pase1_panel1_1 = -1;
    public int pase1_panel1_2 = -1;
    public int pase1_panel1_3 = -1;

    public int pase1_panel2_1 = -1;
    public int pase1_panel2_2 = -1;
    public int pase1_panel2_3 = -1;

    public int pase1_panel3_1 = -1;
    public int pase1_panel3_2 = -1;
    public int pase1_panel3_3 = -1;

    /// <summary>
    /// Wait in seconds before a background panel (bg) or a message panel (msg) appears; which one
    /// applies depends on the next object's name.
    /// </summary>
    public float bg_delayTime = 2.0f;
    public float msg_delayTime = 0.05f;

    /// <summary>
    /// Index of the last queued object, -1 when the queue is empty; AddGO raises it and AnimatePage
    /// runs until AnimateCount passes it.
    /// </summary>
    private int paseObjectsCount = -1;
    private int MaxpaseObjectsCount = 9;
    
    private GameObject[] paseObjects;

    /// <summary>
    /// Prefix of panel object names; the panel and message numbers are appended, so panel 2,
    /// message 3 gives pase1_panel2_3.
    /// </summary>
    private string PanelStrName = "pase1_panel";
    private int MaxPanelNo = 3;
    private int MaxPanelmsgs = 3;
    private float delayTime = 2.0f;
    private int AnimateCount = 0; 
    private bool tabFirst = false;
	private GameObject go_comicbook = null;
    private static Dictionary<string, int> el = null;


    /// <summary>
    /// Activates queued objects one by one. Before each wait it picks the delay from the next
    /// object: names for messages _2 or _3 get msg_delayTime and others get bg_delayTime, while the
    /// last object keeps the previous delay. The shared flag turns false once AnimateCount reaches
    /// the last index; with 4 objects it stays true through the first two waits and turns false
    /// just before the fourth appears.
    /// </summary>
    IEnumerator AnimatePage()
    {   
        while (AnimateCount <= paseObjectsCount)
        {
            
                panelAnimation();
                if (AnimateCount <= paseObjectsCount - 1)
                {
                    if (paseObjects[AnimateCount + 1].name.Contains("pase1_panel1_2") ||
                        paseObjects[AnimateCount + 1].name.Contains("pase1_panel1_3") ||
                        paseObjects[AnimateCount + 1].name.Contains("pase1_panel2_2") ||
                        paseObjects[AnimateCount + 1].name.Contains("pase1_panel2_3") ||
                        paseObjects[AnimateCount + 1].name.Contains("pase1_panel3_2") ||
                        paseObjects[AnimateCount + 1].name.Contains("pase1_panel3_3"))
                    {
                        delayTime = msg_delayTime;
                    }
                    else
                    {
                        delayTime = bg_delayTime;
                    }
                }
                yield return new WaitForSeconds(delayTime);           
            
            

            AnimateCount = AnimateCount + 1;
            if (AnimateCount >= paseObjectsCount)
            {
                go_comicbook.GetComponent<comic_book>().bIscomic_book_page_Running = false;                
            }
            else
            {
                go_comicbook.GetComponent<comic_book>().bIscomic_book_page_Running = true;                
            }
        }

    }


    /// <summary>
    /// Reads the config text named after this object with a .cb suffix, one key,value pair per
    /// line; empty lines and lines starting with # are skipped, and unknown keys are ignored. Every
    /// other line needs a comma and a numeric value, and order values are truncated, so 2.7 becomes
    /// 2.
    /// </summary>
    private void initextdata()
    {
        string[] lines = null;

        TextAsset asset = Utility.LoadResource("ConfigData/comicbook/" + this.transform.name + ".cb", LoadAssetBundles.abMenuPrefabs) as TextAsset; 
        lines = asset.text.Replace("\r", "").Split('\n');  
        foreach (string line in lines)
        {
            if (!line.StartsWith("#") && line != string.Empty)
            {
                string[] elements = line.Split(',');
                float fvalue = (float)System.Convert.ToDouble(elements[1], System.Globalization.CultureInfo.InvariantCulture);
                switch (elements[0])
                {
                    case "pase1_panel1_1":
                        pase1_panel1_1 = (int)fvalue;
                        break;
                    case "pase1_panel1_2":
                        pase1_panel1_2 = (int)fvalue;
                        break;
                    case "pase1_panel1_3":
                        pase1_panel1_3 = (int)fvalue;
                        break;

                    case "pase1_panel2_1":
                        pase1_panel2_1 = (int)fvalue;
                        break;
                    case "pase1_panel2_2":
                        pase1_panel2_2 = (int)fvalue;
                        break;
                    case "pase1_panel2_3":
                        pase1_panel2_3 = (int)fvalue;
                        break;

                    case "pase1_panel3_1":
                        pase1_panel3_1 = (int)fvalue;
                        break;
                    case "pase1_panel3_2":
                        pase1_panel3_2 = (int)fvalue;
                        break;
                    case "pase1_panel3_3":
                        pase1_panel3_3 = (int)fvalue;
                        break;
                    case "bg_delayTime":
                        bg_delayTime = fvalue;
                        break;
                    case "msg_delayTime":
                        msg_delayTime = fvalue;
                        break;
                }
            }
        }
        lines = null;
    }

    /// <summary>
    /// Must run while the page's panels are active, because GameObject.Find only returns active
    /// objects; comic_book activates the page recursively before calling this. The nine slots are
    /// queued or hidden in fixed order, then the reveal starts.
    /// </summary>
    public void Init()
    {
        paseObjects = new GameObject[9];
    	go_comicbook = GameObject.Find("UIPanelManager");
        initextdata();

        setActiveGOpaneList(pase1_panel1_1 , 1, 1);
        setActiveGOpaneList(pase1_panel1_2, 1, 2);
        setActiveGOpaneList(pase1_panel1_3, 1, 3);

        setActiveGOpaneList(pase1_panel2_1, 2, 1);
        setActiveGOpaneList(pase1_panel2_2, 2, 2);
        setActiveGOpaneList(pase1_panel2_3, 2, 3);

        setActiveGOpaneList(pase1_panel3_1, 3, 1);
        setActiveGOpaneList(pase1_panel3_2, 3, 2);
        setActiveGOpaneList(pase1_panel3_3, 3, 3);


        StartCoroutine("AnimatePage");
    }

    /// <summary>
    /// Values 1 to 9 all queue the panel the same way; any value other than those and -1 leaves it
    /// untouched and out of the queue.
    /// </summary>
    private void setActiveGOpaneList(int orderList, int iPanelNo, int iPanelmsgs)
    {
        switch (orderList)
        {
            case -1:
                DeactiveGO(iPanelNo, iPanelmsgs);
                break;
            case 1:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 2:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 3:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 4:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 5:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 6:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 7:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 8:
                AddGO(iPanelNo, iPanelmsgs);
                break;
            case 9:
                AddGO(iPanelNo, iPanelmsgs);
                break;
        }
    }


    /// <summary>
    /// Appends the named panel at the next index and hides it until its turn; a panel with no
    /// object of that name is left out of the queue.
    /// </summary>
    private void AddGO(int iPanelNo, int iPanelmsgs)
    {
        string tmpStr = PanelStrName + iPanelNo + "_" + iPanelmsgs;
        GameObject tmpGo = GameObject.Find(tmpStr);
        if (tmpGo != null)
        {
            paseObjectsCount = paseObjectsCount + 1;
            paseObjects[paseObjectsCount] = tmpGo;
            tmpGo.SetActiveRecursively(false);
        }
    }

    private void DeactiveGO(int iPanelNo, int iPanelmsgs)
    {

        string tmpStr = PanelStrName + iPanelNo + "_" + iPanelmsgs;
        GameObject tmpGo = GameObject.Find(tmpStr);
        if (tmpGo != null)
        {
            tmpGo.SetActiveRecursively(false);
        }
    }

    private void panelAnimation()
    {
        if (AnimateCount <= paseObjectsCount)
        {
            paseObjects[AnimateCount].SetActiveRecursively(true);            
        }
    }

    /// <summary>
    /// A first tap during the reveal stops it: AnimateCount jumps to the last index so the
    /// coroutine ends after its current wait, and every queued panel is shown at once. A later tap,
    /// or a tap after the reveal has finished, resets this page and asks comic_book for the next
    /// page.
    /// </summary>
    void OnMyTap()
    {

        if (!tabFirst && go_comicbook.GetComponent<comic_book>().bIscomic_book_page_Running == true)
        {
            go_comicbook.GetComponent<comic_book>().bIscomic_book_page_Running = false;
            AnimateCount = paseObjectsCount;
            for (int i = 0; i <= AnimateCount; i++)
            {
                paseObjects[i].SetActiveRecursively(true);
            }
            tabFirst = true;
        }
        else
        {
        	resetpageData();
            go_comicbook.GetComponent<comic_book>().loadnextPage();
        }
    }
    /// <summary>
    /// Restores the starting values Init relies on so the queue can be rebuilt from index 0, and
    /// marks the comic as running again for the next page.
    /// </summary>
    void resetpageData()
    {
    	go_comicbook.GetComponent<comic_book>().bIscomic_book_page_Running = true;
        paseObjects = null;
        AnimateCount = 0;
        paseObjectsCount = -1;
    }
	void Update () {
	
	}
}

/*
 * Runs the intro comic under the "UIPanelManager" object, whose children are pages and message
 * displays. Start hides everything except the manager and its message-display children, then
 * AnimatePages shows the first page. From then on loadnextPage, which a page calls on tap, hides
 * the current child, shows the next and initialises it; past the last child the comic destroys
 * itself and loads the mission level. The bIscomic_book_page_Running flag is shared with
 * comic_book_page, which keeps it true while its panels are still animating.
 */
using UnityEngine;
using System.Collections;

public class comic_book : MonoBehaviour {
    public bool bIscomic_book_page_Running = true;
    public float pageDisplayTime = 10f;
    public int currentcomicpage = 0;
    public int MaxComponentsCnt = -1;
    private GameObject go_comicbook = null;
    private Transform tf = null;    
	// Use this for initialization
	void Start () {
        go_comicbook = GameObject.Find("UIPanelManager");
        // Deactivates the whole hierarchy and then reactivates only the root, so every child
        // starts hidden.
        go_comicbook.SetActiveRecursively(false);
        go_comicbook.active = true;

        MaxComponentsCnt = go_comicbook.transform.GetChildCount();
        for (int iChild = 0; iChild <= MaxComponentsCnt - 1; iChild++)
        {
            tf = go_comicbook.transform.GetChild(iChild);
            string objName = tf.name;
            if (objName.Contains("msg_display"))
            {
                tf.gameObject.SetActiveRecursively(true);
            }
        }
        StartCoroutine("AnimatePages");
	}

    IEnumerator AnimatePages()
    {
        MaxComponentsCnt = go_comicbook.transform.GetChildCount();
        int iCnt = 0;       
 
        // The condition admits only index 0, so this coroutine shows just the first child; later
        // pages come through loadnextPage.
        while (iCnt <= 0)
        {
            currentcomicpage = iCnt;
            tf = go_comicbook.transform.GetChild(iCnt);
            string objName = tf.name;            
            if (objName.Contains("Comic_book_page_"))
            {
                tf.gameObject.SetActiveRecursively(true);
                tf.gameObject.GetComponent<comic_book_page>().Init();
                yield return new WaitForSeconds(pageDisplayTime);
                if (!bIscomic_book_page_Running)
                {
                    break;
                }
            }
            iCnt = iCnt + 1;
        }
    }
    public void loadnextPage()
    {
        MaxComponentsCnt = go_comicbook.transform.GetChildCount();
        // currentcomicpage is a child index; only children named as pages are hidden or shown, but
        // every child moves the index on.
        if (currentcomicpage <= MaxComponentsCnt - 1)
        {
            tf = go_comicbook.transform.GetChild(currentcomicpage);
            string objName = tf.name;
            if (objName.Contains("Comic_book_page_"))
            {

                tf.gameObject.SetActiveRecursively(false);
            }

            currentcomicpage = currentcomicpage + 1;
            if (currentcomicpage <= MaxComponentsCnt - 1)
            {
                tf = go_comicbook.transform.GetChild(currentcomicpage);
                objName = tf.name;
                if (objName.Contains("Comic_book_page_"))
                {
                    tf.gameObject.SetActiveRecursively(true);
                    tf.gameObject.GetComponent<comic_book_page>().Init();

                    if (!bIscomic_book_page_Running)
                    {
                        tf.gameObject.SetActiveRecursively(false);
                    }
                }
            }
            else
            {
                // After the last child the comic removes itself and loads the level for the
                // player's current mission number.
                gameObject.SetActiveRecursively(false);
                Destroy(gameObject);
                Application.LoadLevel(Globals.LevelNames[PlayerData.Instance.GetMissionNo()]);
            }
        }
        else
        {
            // Reached only when the index is already past the children; it loads the first entry
            // of Globals.LevelNames.
            Destroy(gameObject);
            Application.LoadLevel(Globals.LevelNames[0]);
        }
    }

    /// <summary>
    /// The child at pageNo always ends up active with its page Init run, so it must carry a
    /// comic_book_page component.
    /// </summary>
    public void DisplaycomicPage(int pageNo)
    {
        Transform tf = go_comicbook.transform.GetChild(pageNo);
       string objName = tf.name;
       if (objName.Contains("Comic_book_page_"))
       {

           tf.gameObject.SetActiveRecursively(false);
       }

       tf = go_comicbook.transform.GetChild(pageNo);
       objName = tf.name;
       tf.gameObject.SetActiveRecursively(true);
       tf.gameObject.GetComponent<comic_book_page>().Init();
    }
}

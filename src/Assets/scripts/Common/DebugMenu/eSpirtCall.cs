/*
 * Runs the tornado effect. initializeTornado copies the settings from an mTornado and starts three
 * linear iTween path moves: this object zigzags along x while advancing in z, the push collider
 * slides straight to z = 6, and sprit travels to z = 12. While it moves, the trigger pushes up
 * every rigidbody it touches unless the object is tagged prize. When this object's own move
 * finishes, iTween calls SpiritCallComplete, which clears cTable.spiritCall and opens queued
 * dialogs.
 */
using UnityEngine;
using System.Collections;
using DebugUtility;

public class eSpirtCall : MonoBehaviour
{
    public GameObject sprit;
    public GameObject pushCollider;
    public float force = 1000.0f;
    public float duration;
    public float height;
    public float radius;

    public Vector3 pushColliderPosition;
    public Vector3 pushColliderScale;
    public Vector3 scale;

    /// <summary>
    /// Centre and half-width of the zigzag. With the defaults, x alternates between -2 and -4;
    /// initializeTornado overwrites xRange.
    /// </summary>
    private float midX = -3f;
    private float xRange = 1.0f;

    private int spirtCount;

    /// <summary>
    /// Scale and position are applied first because path3 reads the push collider's localPosition,
    /// which must already hold the configured value.
    /// </summary>
    private void startTornado()
    {
        gameObject.transform.localScale = scale;
        pushCollider.transform.localScale = pushColliderScale;
        pushCollider.transform.localPosition = pushColliderPosition;


        Hashtable hashtable = new Hashtable();

        // path2 below mirrors this path about midX, so the tornado sweeps starting from the
        // opposite side.
        Vector3[] path1 = new Vector3[]
        {
            new Vector3(midX + xRange,height, 0),
            new Vector3(midX - xRange,height, 1.3f),
            new Vector3(midX + xRange, height, 2.0f),
            new Vector3(midX - xRange, height, 2.7f),
            new Vector3(midX + xRange,height, 3.5f),
            new Vector3(midX - xRange,height, 6.0f)
        };

        Vector3[] path2 = new Vector3[]
        {
            new Vector3(midX - xRange,height, 0),
            new Vector3(midX + xRange,height, 1.3f),
            new Vector3(midX - xRange, height, 2.0f),
            new Vector3(midX + xRange, height, 2.7f),
            new Vector3(midX - xRange,height, 3.5f),
            new Vector3(midX + xRange,height, 6.0f)
        };


        Vector3[] path3 = new Vector3[]
        {
            new Vector3(-2.8f,pushCollider.transform.localPosition.y, pushCollider.transform.localPosition.z),
           new Vector3(-2.8f,pushCollider.transform.localPosition.y, 6.0f)
        };

        Vector3[] path4 = new Vector3[]
        {
            new Vector3(sprit.transform.localPosition.x,sprit.transform.localPosition.y, 12.0f),
           new Vector3(sprit.transform.localPosition.x,sprit.transform.localPosition.y, 12.0f)
        };




        // Gives 0 to 3, so values 0 and 1 choose path1 and values 2 and 3 choose path2, an even
        // split.
        var value = UnityEngine.Random.Range(0, 4);

        if (value < 2)
        {
            hashtable.Add("path", path1);
        }
        else
        {
            hashtable.Add("path", path2);
        }

        hashtable.Add("time", duration);
        hashtable.Add("easetype", iTween.EaseType.linear);
        // iTween calls this method by name on the moving object once the path is done.
        hashtable.Add("onComplete", "SpiritCallComplete");
        iTween.MoveTo(gameObject, hashtable);
       
        hashtable.Clear();
        // The push collider runs one second longer than the tornado, and sprit runs seven seconds
        // longer.
        hashtable.Add("time", duration + 1.0f);
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("path", path3);
        iTween.MoveTo(pushCollider, hashtable);


        hashtable.Clear();
        hashtable.Add("time", duration + 7.0f);
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("path", path4);
        iTween.MoveTo(sprit, hashtable);
        //Move sprit
    }

    void OnTriggerEnter(Collider collision)
    {
        // Objects without a rigidbody are ignored.
        if (collision.gameObject.GetComponent<Rigidbody>() != null)
        {
            if (collision.tag != "prize")
            collision.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * force, Vector3.left);
        }
    }

    /// <summary>
    /// Entry point for the effect; the settings must be copied before startTornado reads them.
    /// </summary>
    public void initializeTornado(mTornado tornado)
    {
        xRange = tornado.xRange;
        scale = tornado.sphereScale;
        duration = tornado.duration;
        height = tornado.shereHeight;
        pushColliderPosition = tornado.pushColliderPosition;
        pushColliderScale = tornado.pushColliderScale;
        spirtCount = tornado.spirtCount;
        startTornado();
        cAudio.PlaySound(cAudio.Sound.tornado);
    }

    void SpiritCallComplete()
    {
        DebugUtility.Debug.Log("SpiritCallComplete complete..");
        cTable.spiritCall = false;
        cTable.OpenQuedDlgs();
    }
}

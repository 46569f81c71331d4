using UnityEngine;

public class PlantScript : MonoBehaviour
{
    private float timecounter;
    private Animator anim;
    public float healamount = 5.0f;
    public int xpamount = 3;
    public float growtime = 10.0f;
    public int stage = 1;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        timecounter += Time.deltaTime;
        // Three steps take stage 1 to 4 over growtime: 10 seconds gives one per 3.33 seconds.
        if(timecounter > growtime/3.0f)
        {
            timecounter = 0.0f;
            grow();
        }
    }

    public void grow()
    {
        // Stage 4 is final; later calls change nothing.
        if(stage < 4)
        {
            stage++;
            anim.SetTrigger("grow");
        }
    }
}

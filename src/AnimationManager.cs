using UnityEngine;

public class AnimationManager : MonoBehaviour
{
    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        // Calls made before Start runs would find anim still null.
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void setSpeed(float speed) {
        // These names must match the Animator's parameters exactly.
        anim.SetFloat("speed", speed);
    }

    public void attack() {
        anim.SetTrigger("attack");
    }
    public void cast() {
        anim.SetTrigger("cast");
    }
    public void dig() {
        anim.SetTrigger("dig");
    }
}

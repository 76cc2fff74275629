/*
 * Switches between two child objects, c when closed and o when open, and mirrors the state in the
 * animator's isOpen flag; Start forces the closed state.
 */
using UnityEngine;

public class Kuang : MonoBehaviour
{
    public GameObject c;
    public GameObject o;
    public Animator anim;
    void Start()
    {
        o.SetActive(false);
        c.SetActive(true);
        anim.SetBool("isOpen",false);
    }
    public void Close()
    {
        o.SetActive(false);
        c.SetActive(true);
        anim.SetBool("isOpen", false);
    }
    public void Open()
    {
        o.SetActive(true);
        c.SetActive(false);
        anim.SetBool("isOpen", true);
    }
}

/*
 * Base for things a button switches; both calls do nothing unless overridden.
 */
using UnityEngine;

public class DoSmthOnScr : MonoBehaviour {
    public virtual void doThis() {

    }
    public virtual void undoThis() {

    }
}

/*
 * Acts as a CanEraseable piece that closes its step when the inherited clear or fill finishes.
 * Check_bool reports whether checker is active. EndStep reports to checkClearnDoneNNext on the
 * checker and lets ClearnDustAddIn hold the step back until enough pieces have finished. It then
 * sets isDone, spawns winEffect, disables the parent's collider and, if DelCheckerWhenEnd is set,
 * slides the checker away; onEnd hides the checker and, for a clear piece, removes this one.
 */
using UnityEngine;

public class ClearDust : CanEraseable {

    public GameObject checker;
    public GameObject winEffect;
    private bool isDone;
    public bool DelCheckerWhenEnd;
    public AudioClip WinSound;

    public override bool Check_bool()
    {
        if(checker.activeSelf)
        {
            return true;
        }
        return false;
    }

    public override void Before_Drawn()
    {
        
        
        if(canClear)
        {
            setCanClear(true);
        }
        if(canFill)
        {
            setCanFill(true);
        }
    }

    public override void Finish_Fill()
    {
        Debug.Log("Finish Fill");
        if(canFill)
        {
            EndStep();
        }
        
    }

    public override void Finish_Clear()
    {
        
        Debug.Log("Finish Clear" + gameObject.name);
        if (canClear)
        {
            
            EndStep();
        }
        
    }

    private void EndStep()
    {
        if (isDone)
        {
            return;
        }
        // OnShow runs before the addIn check, so every call that gets past isDone adds to
        // checkClearnDoneNNext's tally, even one that addIn then holds back.
        checkClearnDoneNNext checkNext = checker.GetComponent<checkClearnDoneNNext>();
        if (checkNext != null)
        {
            checkNext.OnShow();
        }
        ClearnDustAddIn addIn = checker.GetComponent<ClearnDustAddIn>();
        if (addIn != null)
        {
            // canDel adds one per call; with numOfDust 3, the first two calls return false and the
            // third lets the step finish.
            if (!addIn.canDel())
            {
                return;
            }
        }


        isDone = true;

        if (winEffect != null)
        {
            
            Instantiate(winEffect, transform.position, Quaternion.identity);
        }


        if (transform.parent != null)
        {
            if (transform.parent.collider2D != null)
            {

                transform.parent.collider2D.enabled = false;
            }
            
        }

        if(DelCheckerWhenEnd)
        {
            if(WinSound != null)
            {
                AudioSource.PlayClipAtPoint(WinSound, transform.position);
            }
            

            // Moves the checker to world position (-5,0,0) over one second after a one-second
            // delay, then calls onEnd on this object.
            iTween.MoveTo(checker, iTween.Hash("position", Vector3.left * 5, "time", 1, "oncomplete", "onEnd", "oncompletetarget", gameObject, "delay", 1));
        }
    }

    void onEnd()
    {
        checker.SetActive(false);
        // Only a clear piece is deactivated and loses this component; a fill piece stays visible.
        if(canClear)
        {
            gameObject.SetActive(false);
            Destroy(this);
        }
        
    }

    public bool checkDone()
    {
        return isDone;
    }
    void OnDestroy()
    {
        Debug.Log("Im DIE");
    }


    
}

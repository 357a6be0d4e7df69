/*
 * Start assigns an empty method to a public delegate field and launches a coroutine that, after a
 * one-second wait, ticks once per second ten times and invokes the delegate on ticks 7 to 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Test3 : MonoBehaviour
{

    #region DELEGATE DECLARATION

    // The delegate declaration signature
    public delegate void DelegateDeclaration();
    public DelegateDeclaration delegateDeclarationVariable;
    // The declared delegate instance
    #endregion

    void Start()
    {

        StartCoroutine("myEnum");

        // The coroutine's first yield returns control before this assignment, and the delegate is
        // first used seconds later.
        FunctionWhichTakesDelegateMatchingFunctionAndAssignToTheDelegateVariable(AFunWhichMatchesDelegateSignature);

    }

    public void FunctionWhichTakesDelegateMatchingFunctionAndAssignToTheDelegateVariable(DelegateDeclaration _argumentFunToAssignToDelegateVar)
    {
        delegateDeclarationVariable = _argumentFunToAssignToDelegateVar;
    }

    public void AFunWhichMatchesDelegateSignature()
    {

    }

     IEnumerator myEnum()
     {
         yield return new WaitForSeconds(1.0f);
 
         for (int i = 1; i <= 10; i++)
         {
             yield return new WaitForSeconds(1.0f);
             // i from 7 to 10, so the delegate runs four times, about 8 to 11 seconds after Start.
             if (i > 6)
             {
                 delegateDeclarationVariable();
             }
         }
        yield return null;
     }

}

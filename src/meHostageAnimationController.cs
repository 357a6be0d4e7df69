/*
 * Shows one of four Spine skeletons for a roof hostage and plays a named animation on it. Each
 * public method passes a skeleton, an animation name, time scale 1 and a tied flag to
 * ActivateSepecificAnimSkeleton, which activates only that skeleton and hands off to
 * TiedAnimOrFreeAnim. Tied animations pass true as SetAnimation's last argument; free ones pass
 * false and hide every skeleton two seconds later.
 */
using UnityEngine;
using Spine.Unity;

public class meHostageAnimationController : meAnimationController
{

    [SerializeField]
    SkeletonAnimation priyaAnimSkeleton;

    [SerializeField]
    SkeletonAnimation chintamaniAnimSkeleton;

    /// <summary>
    /// The male and female skeletons each serve two variants, A and B, which differ only in the
    /// animation name played.
    /// </summary>
    [SerializeField]
    SkeletonAnimation GH_MaleAnimSkeleton;

    [SerializeField]
    SkeletonAnimation GH_FemaleAnimSkeleton;

    public void PriyaTiedAnim()
    {
        ActivateSepecificAnimSkeleton(priyaAnimSkeleton, "Priya Tied", 1.0f, true);
    }

    public void PriyaFreeAnim()
    {
        ActivateSepecificAnimSkeleton(priyaAnimSkeleton, "Priya Free", 1.0f, false);
    }




    public void ChintamaniTiedAnim()
    {
        ActivateSepecificAnimSkeleton(chintamaniAnimSkeleton, "Chintamony Tied", 1.0f, true);
    }

    public void ChintaManiFreeAnim()
    {
        ActivateSepecificAnimSkeleton(chintamaniAnimSkeleton, "Chintamony Free", 1.0f, false);
    }

    public void GH_Male_A_TiedAnim()
    {
        ActivateSepecificAnimSkeleton(GH_MaleAnimSkeleton, "GH_Male_A Tied", 1.0f, true);
    }

    public void GH_Male_A_FreeAnim()
    {
        ActivateSepecificAnimSkeleton(GH_MaleAnimSkeleton, "GH_Male_A Free", 1.0f, false);
    }

    public void GH_Male_B_TiedAnim()
    {
        ActivateSepecificAnimSkeleton(GH_MaleAnimSkeleton, "GH_Male_B Tied", 1.0f, true);
    }

    public void GH_Male_B_FreeAnim()
    {
        ActivateSepecificAnimSkeleton(GH_MaleAnimSkeleton, "GH_Male_B Free", 1.0f, false);
    }

    public void GH_Female_A_TiedAnim()
    {
        ActivateSepecificAnimSkeleton(GH_FemaleAnimSkeleton, "GH_Female_A Tied", 1.0f, true);
    }

    public void GH_Female_A_FreeAnim()
    {
        ActivateSepecificAnimSkeleton(GH_FemaleAnimSkeleton, "GH_Female_A Free", 1.0f, false);
    }

    public void GH_Female_B_TiedAnim()
    {
        ActivateSepecificAnimSkeleton(GH_FemaleAnimSkeleton, "GH_Female_B Tied", 1.0f, true);
    }

    public void GH_Female_B_FreeAnim()
    {
        ActivateSepecificAnimSkeleton(GH_FemaleAnimSkeleton, "GH_Female_B Free", 1.0f, false);
    }

    /// <summary>
    /// Skeletons are compared by reference; one that is none of the four fields toggles no objects
    /// but is still animated.
    /// </summary>
    void ActivateSepecificAnimSkeleton(SkeletonAnimation _skeletonAnim, string _animationName, float _timeScale, bool _trueTiedFalseFree)
    {
        if (_skeletonAnim == priyaAnimSkeleton)
        {
            priyaAnimSkeleton.gameObject.SetActive(true);
            chintamaniAnimSkeleton.gameObject.SetActive(false);
            GH_MaleAnimSkeleton.gameObject.SetActive(false);
            GH_FemaleAnimSkeleton.gameObject.SetActive(false);
        }
        else if (_skeletonAnim == chintamaniAnimSkeleton)
        {
            priyaAnimSkeleton.gameObject.SetActive(false);
            chintamaniAnimSkeleton.gameObject.SetActive(true);
            GH_MaleAnimSkeleton.gameObject.SetActive(false);
            GH_FemaleAnimSkeleton.gameObject.SetActive(false);
        }
        else if (_skeletonAnim == GH_MaleAnimSkeleton)
        {
            priyaAnimSkeleton.gameObject.SetActive(false);
            chintamaniAnimSkeleton.gameObject.SetActive(false);
            GH_MaleAnimSkeleton.gameObject.SetActive(true);
            GH_FemaleAnimSkeleton.gameObject.SetActive(false);
        }
        else if (_skeletonAnim == GH_FemaleAnimSkeleton)
        {
            priyaAnimSkeleton.gameObject.SetActive(false);
            chintamaniAnimSkeleton.gameObject.SetActive(false);
            GH_MaleAnimSkeleton.gameObject.SetActive(false);
            GH_FemaleAnimSkeleton.gameObject.SetActive(true);
        }

        TiedAnimOrFreeAnim(_trueTiedFalseFree, _skeletonAnim, _animationName, _timeScale);
    }

    /// <summary>
    /// The else-if is reached only when the flag is false, so exactly one branch runs.
    /// </summary>
    void TiedAnimOrFreeAnim(bool _trueTiedFalseFree, SkeletonAnimation _skeletonAnim, string _animationName, float _timeScale)
    {
        if (_trueTiedFalseFree)
        {
            SetAnimation(_skeletonAnim, _timeScale, _animationName, true);
        }
        else if (!_trueTiedFalseFree)
        {
            SetAnimation(_skeletonAnim, _timeScale, _animationName, false);
            // Invoke finds the method by its name as a string, so renaming
            // DeactivateAllAnimationSkeleton stops this timer from reaching it.
            Invoke("DeactivateAllAnimationSkeleton", 2.0f);
        }
    }

    /// <summary>
    /// Hides all four skeletons, including the one just used, ending the free animation's display
    /// after its two-second delay.
    /// </summary>
    void DeactivateAllAnimationSkeleton()
    {
        priyaAnimSkeleton.gameObject.SetActive(false);
        chintamaniAnimSkeleton.gameObject.SetActive(false);
        GH_MaleAnimSkeleton.gameObject.SetActive(false);
        GH_FemaleAnimSkeleton.gameObject.SetActive(false);
    }
}

// Stand-in's own switch for Unity IAP's purchase answer (the billing SDK is not available here): purchases are answered unpaid unless a test says otherwise.
namespace UnityEngine.Purchasing
{
    public static class StandInBilling
    {
        internal static bool answersPaid;

        /// <summary>
        /// For tests only: nothing outside a test may call this. With true, every later purchase is
        /// answered paid (ProcessPurchase); with false, unpaid (OnPurchaseFailed). The answer stays
        /// until a test sets it back; initialising the store does not reset it. No key, setting,
        /// file or environment variable changes it.
        /// </summary>
        public static void AnswerPaidForTest(bool paid)
        {
            answersPaid = paid;
        }
    }
}

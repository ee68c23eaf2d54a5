namespace ClieOp
{
    /// <summary>
    /// The bank account validity check return values.
    /// </summary>
    public enum BankAccountCheckStatus
    {
        /// <summary>
        /// The account is valid.
        /// </summary>
        Valid,

        /// <summary>
        /// The account is invalid.
        /// </summary>
        InValid,

        /// <summary>
        /// The account number is not a valid bank account format.
        /// </summary>
        NotABankAccount
    }
}

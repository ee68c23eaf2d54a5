namespace ClieOp
{
    /// <summary>
    /// The transaction file types.
    /// </summary>
    public enum TransactionFileType
    {
        /// <summary>
        /// The default type.
        /// </summary>
        DirectDebit,

        /// <summary>
        /// A CreditorBusinessPayment or SalaryBusinessPayment type.
        /// </summary>
        BusinessPayments
    }
}

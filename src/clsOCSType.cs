namespace CommonDA
{
    /// <summary>
    /// The OCS system that the batch runs for; frmBatchTypeSelect picks it and hands it to frmMain.
    /// </summary>
    public enum clsOCSType
    {
        None,
        Ucare,
        DrBit,
        ETech,
        CwIT,
        HospC,
        Jeonung,
        Usaran
    }
}

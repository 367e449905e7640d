namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Storage kinds are numbered 0 to 2; an unset value reads as AzureBlobStorage.
    /// </summary>
    public enum PermanentFileStorageTypeEnum
    {
        AzureBlobStorage,
        AWS_S3,
        Local
    }
}

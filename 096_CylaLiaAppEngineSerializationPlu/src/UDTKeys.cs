namespace CylaLia.AppEngine.SerializationPlugin.Models
{
    /// <summary>
    /// The registration codes of the plug-in's models (ModelDescription): the plug-in's prefix and each model's name.
    /// </summary>
    public static class UDTKeys
    {
        /// <summary>
        /// The trailing dot lets a model name be appended straight after the prefix.
        /// </summary>
        public const string AppEngineRegistrationCodePrefix = "CylaLia.AppEngine.SerializationPlugin.";

        /// <summary>
        /// These values are the keys the models are registered under, so renaming one changes the
        /// key it stands for.
        /// </summary>
        public const string ModelAllocatedSerialNumbersName = "AllocatedSerialNumbers";
        public const string ModelCADocumentName = "CADocument";
        public const string ModelDocumentMasterDataName = "DocumentMasterData";
        public const string ModelPackagingInstructionDetailsName = "PackagingInstructionDetails";
        public const string ModelPackagingInstructionDetailsRowName = "PackagingInstructionDetailsRow";
        public const string ModelSerializationAttributeName = "SerializationAttribute";
        public const string ModelSerializationMasterDataName = "SerializationMasterData";
        public const string ModelSerializationPoolName = "SerializationPool";
        public const string ModelSerializationRuleName = "SerializationRule";
        public const string ModelSerializationTemplateName = "SerializationTemplate";
        public const string ModelSerializationTemplateAttributeName = "SerializationTemplateAttribute";
        public const string ModelSerializationTemplatePoolName = "SerializationTemplatePool";
        public const string ModelSerializationTransactionsName = "SerializationTransactions";
    }
}

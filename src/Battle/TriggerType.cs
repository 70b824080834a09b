namespace Battle
{
    /// <summary>
    /// What a trigger is raised for.
    /// </summary>
    public enum TriggerType
    {
        TriggerType_CreateMap,
    }

    /// <summary>
    /// The filters TriggerManager creates, in the order of its CreateFilter methods.
    /// </summary>
    public enum FilterType
    {
        FilterType_Null,
        FilterType_FromEnemy,
        FilterType_ToGlobalID,
        FilterType_FromGlobalID,
    }
}

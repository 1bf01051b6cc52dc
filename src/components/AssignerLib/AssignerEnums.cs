/*
 * Enums that choose when an assigner applies input and how it displays.
 */
namespace PRIRORA.AssignerLib
{
    public enum AssignerRegularity
    {
        SetImmediately,
        UpdateEveryProductionCycle
    }

    public enum DisplayAs
    {
        UInt,
        StringValue
    }
}

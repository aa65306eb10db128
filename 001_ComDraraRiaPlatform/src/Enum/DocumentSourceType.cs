/*
 * Document source kinds 1 to 8, from Instruction to KycIdentity; no member is 0.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum DocumentSourceType
    {
        Instruction = 1,
        Transaction = 2,
        RecurringInstruction = 3,
        RecurringTransaction = 4,
        InstructionTemplate = 5,
        SavedInstruction = 6,
        Application = 7,
        KycIdentity = 8
    }

}

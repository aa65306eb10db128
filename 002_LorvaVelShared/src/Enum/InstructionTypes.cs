/*
 * Instruction statuses whose char initializers convert to int values 0 through 17, one apart in
 * declaration order. REJECTED is 0, so an unset or default value reads as REJECTED, not as a
 * missing status.
 */
namespace LorvaVel.Shared.Enum
{
    public enum InstructionTypes
    {
        REJECTED = '\u0000',
        EXPIRED = '\u0001',
        CANCELLED = '\u0002',
        SCHEDULED = (char)(3),
        INPROCESS = (char)(4),
        AUTHORIZATIONINPROCESS = (char)(5),
        DELETED = (char)(6),
        PROCESSED = (char)(7),
        REJECTEDBYBOL = (char)(8),
        AWAITINGOTP = (char)(9),
        ACTIVE = (char)(10),
        STOPPED = (char)(11),
	    COMPLETED = (char)(12),
	    ERROR = (char)(13),
	    FAILED = (char)(14),
	    IN_AUTHORISATION = (char)(15),
	    SUCCESS = (char)(16),
	    WAITING_FOR_AUTHORISATION = (char)(17)
    }
}

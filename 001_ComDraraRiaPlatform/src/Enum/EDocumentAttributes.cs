/*
 * Attribute keys for an e-document, 0 to 19 with no gaps, so each value equals its position in the
 * list; CUSTOMER_ID is 0 and so the default.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum EDocumentAttributes
    {
        CUSTOMER_ID = 0,
        ACCOUNT_ID = 1,
        DATE = 2,
        FREQUENCY = 3,
        NUMBER_OF_RECORD = 4,
        TOTAL_AMOUNT = 5,
        EXECUTION_DATE = 6,
        DESCRIPTION = 7,
        FILE_TYPE = 8,
        STATUS = 9,
        BULK_TRANSFER_ID = 10,
        CUSTOMER_NAME = 11,
        DEBIT_ACCOUNT = 12,
        DEBIT_TRANSFER_METHOD = 13,
        CURRENCY = 14,
        CORPORATE_CIF = 15,
        CORPORATE_NAME = 16,
        CREDIT_ACCOUNT = 17,
        CARD_CREDIT_ACCOUNT=18,
        ACCOUNT_LIST = 19
    }

}

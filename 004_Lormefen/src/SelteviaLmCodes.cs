namespace Lormefen
{
    /// <summary>
    /// A module count of one: the last holder releases the seat in the native licence manager.
    /// </summary>
    internal enum eUnGrabItemStat
    {
        ItemCountOne = 1
    }

    /// <summary>
    /// Status of a native licence-manager call.
    /// </summary>
    internal enum SelteviaLmError
    {
        NONE = 0
    }

    /// <summary>
    /// Answers to a BORROW request ("ERR. n"). 49 is the code XmlBridge gives when borrowed.xml can't
    /// be saved.
    /// </summary>
    internal enum SelteviaLM_BORROW_STATUS
    {
        SelteviaLM_BORROW_STATUS_SERVER_NOT_SUPPORT_BORROW = 44,
        SelteviaLM_BORROW_STATUS_ALLOW_BORROWING_BUT_NOT_AUTHORIZED_LIST = 45,
        SelteviaLM_BORROW_STATUS_NO_ITEM_ALLOCATED = 46,
        SelteviaLM_BORROW_STATUS_USER_IS_GROUP = 47,
        SelteviaLM_BORROW_STATUS_USER_ALREADY_BORROW_ITEM = 48,
        SelteviaLM_BORROW_STATUS_SERVER_SAVE_FILE_FAILED = 49
    }
}

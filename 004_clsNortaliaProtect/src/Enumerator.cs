/*
 * Two status enums, one for an office and one for a station, each with explicit integer values.
 * Values 0 to 5 and 8 match between them, but from 6 upward the same number means different
 * things.
 */
using System.Runtime.CompilerServices;

namespace clsNortaliaProtect
{
    public enum officeStatus
    {
        notRegisterLocaly=0,
        notRegisterOnServer=1, 
        AlreadyRegisterOnServer=2, 
        SuccessRegisterOnServer=3,
        FailedInRegisterOnServer=4,
        FailedInRegisterOnClient=5,
        RegistredButBlocked=6,
        NotPayed=7,
        Registred=8,
        WaitingForConfirmation=9,
        RegistredButNotMatch=10,
        NoInternetConnection=11,
        UserTryingToPlay=12
    }

    public enum stationStatus
    {
        notRegisterLocaly=0,
        notRegisterOnServer=1, 
        AlreadyRegisterOnServer=2, 
        SuccessRegisterOnServer=3,
        FailedInRegisterOnServer=4,
        FailedInRegisterOnClient=5,
        Blocked=6,
        StationOverFlow=7,
        Registred=8,
        DuplicateLocaly=9,
        NoInternetConnection=10,
        StationNotWriteDone=11
    }
} 

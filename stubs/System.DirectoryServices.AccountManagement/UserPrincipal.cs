// Stand-in for System.DirectoryServices.AccountManagement, which Mono does not have and whose
// Active Directory is not rebuilt here. It holds only the two types MainForm uses: the current
// user is the signed-in user of this machine, and no directory server is ever asked.
namespace System.DirectoryServices.AccountManagement
{
    /// <summary>
    /// The signed-in user, named by this machine's account name.
    /// </summary>
    public class UserPrincipal
    {
        public static UserPrincipal Current
        {
            get { return new UserPrincipal(); }
        }

        public string SamAccountName
        {
            get { return Environment.UserName; }
        }
    }

    /// <summary>
    /// Thrown by the real assembly when the directory server can't be reached; never thrown here.
    /// </summary>
    public class PrincipalServerDownException : Exception
    {
    }
}

/*
 * Declares an empty internal class with no members.
 */
using System.Security.Principal;
using System.Web.Security;

namespace Business {
    class SecurityTasks {
    }
}

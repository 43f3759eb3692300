using System;
using System.Security.Principal;
using Selvelix.Common.Helpers;

namespace Selvelix.Common.Security
{
    public class PrincipalProvider : IPrincipalProvider, IPrincipal
    {
        public PrincipalProvider(IPrincipal? userPrincipal)
        {
            // Members read UserPrincipal without a null check, so a principal must be supplied for
            // them to work.
            UserPrincipal = userPrincipal!;
        }

        public IPrincipal UserPrincipal { get; }

        /// <summary>
        /// Requires both an authenticated identity and a non-empty name; a null Identity gives
        /// false.
        /// </summary>
        public bool IsAuthenticated => (UserPrincipal.Identity?.IsAuthenticated == true)
                                       && !string.IsNullOrEmpty(UserPrincipal.Identity!.Name);

        public IIdentity? Identity => UserPrincipal.Identity;
          
        public string? IdentityName => UserPrincipal.Identity?.Name;

        public string? Username => UserPrincipal.Identity != null 
                                   ? IdentityHelper.ParseLogonName(UserPrincipal.Identity.Name).Item1
                                   : null;
        
        public string? Domain => UserPrincipal.Identity != null
                                 ? IdentityHelper.ParseLogonName(UserPrincipal.Identity.Name).Item2
                                 : null;

        public string? LogonName
        {
            get
            {
                if (string.IsNullOrEmpty(Username))
                    return null;
                if (string.IsNullOrEmpty(Domain))
                    return Username;
                return Domain + @"\" + Username;
            }
        }
        
        
        public string? GetPrincipalName(string suffix = "local")
        {
            
            if (string.IsNullOrEmpty(Username))
                return null;
            if (string.IsNullOrEmpty(Domain))
                return Username;
            if (string.IsNullOrEmpty(suffix))
                return Username + "@" + Domain;
            return $"{Username}@{Domain}.{suffix}";        
        }
        
        
        /// <summary>
        /// Obsolete as an error, so direct calls do not compile; a call through the IPrincipal
        /// interface still compiles and throws InvalidOperationException.
        /// </summary>
        [Obsolete("To be refactored or removed. Should this method exist or should it use UserPrincipalproperty and its method IsInRole?", true)]
        public bool IsInRole(string role)
        {
            throw new InvalidOperationException("Must by implement derived class"); 
        }        
    }
}

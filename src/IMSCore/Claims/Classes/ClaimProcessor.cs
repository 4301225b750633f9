/*
 * Processes claims on behalf of a user (Guid.Empty: the signed-in user).
 */
using IMSCore.Common.Classes;
using System;

namespace IMSCore.Claims.Classes
{
    public class ClaimProcessor
    {
        private readonly Guid _userUID;

        public ClaimProcessor(Guid userUID)
        {
            _userUID = userUID;
        }

        /// <summary>Assigns the claim to userUID (Guid.Empty: the processor's user). A claim that
        /// another user has keeps its assignee unless reassign.</summary>
        public ProcessResult AssignClaim(Guid claimUID, Guid userUID, bool reassign)
        {
            var claim = Proxies.ProxyManager.ThinDataServiceProxy.GetClaim(claimUID);
            if (claim == null)
                return new ProcessResult { Description = "The claim was not found." };
            var assigneeUID = userUID != Guid.Empty ? userUID : _userUID != Guid.Empty ? _userUID : SystemShared.SystemGlobals.User.UID;
            if (claim.AssignedUserUID != null && claim.AssignedUserUID != assigneeUID && !reassign)
                return new ProcessResult { Description = "Claim " + claim.ClaimNumber + " is already assigned to " + claim.AssignedUserName + "." };
            Proxies.ProxyManager.ThickDataServiceProxy.AssignClaim(claimUID, assigneeUID);
            claim = Proxies.ProxyManager.ThinDataServiceProxy.GetClaim(claimUID);
            return new ProcessResult { Success = true, Description = "Claim " + claim.ClaimNumber + " is assigned to " + claim.AssignedUserName + "." };
        }
    }
}

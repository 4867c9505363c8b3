/*
 * Pairs a methodPassword string with a User object as the body of a user-update request. The
 * serializer writes methodPassword first and the user second, and leaves out either one when it is
 * null.
 */
namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://vendor.example/ePocztaV4Service")]
    public class UpdateUserRequestBody
    {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string methodPassword;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public User user;
        
        public UpdateUserRequestBody()
        {
        }
        
        /// <summary>
        /// Both values are assigned directly with no null check, so a missing user shows up only as
        /// an absent element in the message.
        /// </summary>
        public UpdateUserRequestBody(string methodPassword, User user)
        {
            this.methodPassword = methodPassword;
            this.user = user;
        }
    }
}

/*
 * Entity for the my_aspnet_usersinroles type, whose only data is two int ids that together form a
 * composite key; it has no navigation properties. Both setters do nothing when given the current
 * value and otherwise wrap the field write in the partial hooks and the ReportPropertyChanging and
 * ReportPropertyChanged pair.
 */
using System; 
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects.DataClasses;
namespace OblaNo.Model { 
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="OblaNoModel", Name="my_aspnet_usersinroles")]
    [Serializable()]
    public partial class my_aspnet_usersinroles : EntityObject {
        /// <summary>
        /// Create a new my_aspnet_usersinroles object.
        /// </summary>
        /// <param name="roleId">Initial value of the roleId property.</param>
        /// <param name="userId">Initial value of the userId property.</param>
        public static my_aspnet_usersinroles Createmy_aspnet_usersinroles(global::System.Int32 roleId, global::System.Int32 userId) {
            // roleId is set before userId; both fields start at 0, so a 0 argument raises nothing
            // for that field, e.g. Createmy_aspnet_usersinroles(0, 4) reports only userId.
            my_aspnet_usersinroles my_aspnet_usersinroles = new my_aspnet_usersinroles();
            my_aspnet_usersinroles.roleId = roleId;
            my_aspnet_usersinroles.userId = userId;
            return my_aspnet_usersinroles;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int roleId {
            get {
                return _roleId;
            }
            set {
                // Both properties are marked EntityKeyProperty=true, so neither identifies a row
                // on its own; only the pair must be unique.
                if (_roleId != value) {
                    OnroleIdChanging(value);
                    ReportPropertyChanging("roleId");
                    _roleId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("roleId");
                    OnroleIdChanged();
                }
            }
        }
        private int _roleId;
        partial void OnroleIdChanging(int value);
        partial void OnroleIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int userId {
            get {
                return _userId;
            }
            set {
                // Plain int, unlike the Int64 keys of the other entities, so values beyond the
                // 32-bit range cannot be held.
                if (_userId != value) {
                    OnuserIdChanging(value);
                    ReportPropertyChanging("userId");
                    _userId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("userId");
                    OnuserIdChanged();
                }
            }
        }
        private int _userId;
        partial void OnuserIdChanging(int value);
        partial void OnuserIdChanged();
    
    }
}

/*
 * Decides whether a value satisfies a rule written as six dot-separated numbers. The first number
 * picks the comparison from ROLE_TYPE, and the next one or two are its bounds. Setting Role
 * normalises the text and caches its parts, which IsApplayRole then reads.
 */
using System;


namespace Updater.Busineslogic
{
    enum ROLE_TYPE
    {
        EQUAL = 1 , BETWEEN = 2 , GREATER_THAN = 3 , SMALLER_THAN = 4
    }
    public class RoleManager
    {

        #region Members

        private const char SPLITE_LETTER = '.';
        private const int ROLE_LENGTH = 6;
        private const string CAST_ROLE = "0.0.0.0.0.0";
        private string _role = ""; // 2.2.4.2.5.8
        private string[] roleArray;
        
        #endregion


        #region Properties

        public string Role
        {
            get { return _role; }
            set 
            {
                _role = value;
                // Empty text, or any number of parts other than six, falls back to CAST_ROLE,
                // which IsApplayRole accepts for every value.
                if (_role == string.Empty) _role = CAST_ROLE;
                if (spliteRole(_role).Length != ROLE_LENGTH) _role = CAST_ROLE;
                roleArray = spliteRole(Role);
                        
                       
            }
        }

        #endregion


        #region Constructors

        public RoleManager() { Role = CAST_ROLE; }
        public RoleManager(string role) { Role = role; }

        #endregion


        #region Public

        public bool IsApplayRole(string value)
        {
            // BETWEEN is exclusive: with rule 2.3.7.0.0.0, value 5 matches but 3 and 7 do not. A
            // type number outside 1 to 4 returns false.
            int _value = asInteger(value);
 

            if (Role == CAST_ROLE) return true;
            if (asInteger(roleArray[0]) == (int)ROLE_TYPE.EQUAL
                &&
                _value == asInteger(roleArray[1])) return true;
            if (asInteger(roleArray[0]) == (int)ROLE_TYPE.BETWEEN
                &&
                _value > asInteger(roleArray[1])
                &&
                _value < asInteger(roleArray[2])) return true;
            if (asInteger(roleArray[0]) == (int)ROLE_TYPE.GREATER_THAN
                &&
                _value > asInteger(roleArray[1])) return true;
            if (asInteger(roleArray[0]) == (int)ROLE_TYPE.SMALLER_THAN
                &&
                _value < asInteger(roleArray[1])) return true;
            
            return false;
        }
        #endregion

        #region Private

        private string[] spliteRole(string role)
        {
            return role.Split(SPLITE_LETTER);
        }

        private int asInteger(string str)
        {
            int i;
            // Text that is not an integer leaves i at 0, so such rule parts and values compare as
            // 0.
            int.TryParse(str, out i);
            return i;
        }
        #endregion
    }
}

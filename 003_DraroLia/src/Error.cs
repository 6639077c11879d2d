using System;
using System.Text;

namespace DraroLia
{
    /*!
	<summary>
	  This Error class will be used to store the detail of error occured during
	  user operation. This will use later to log error in appropriate file.
    */
    [Serializable]
    public class Error
    {
        // Error Id
        public Int32 errID;
        // Error Description
        public string errDesc;
        // Error Type e.g. Fatal, Warning 
        public string errType;
        // Error raising Time 
        public DateTime errTime;
        // User Id, error raised for this user
        internal string errUserName;

        // Constructor
        public Error(Int32 id, string desc, string type, string userName)
        {
            errID = id;
            errDesc = desc;
            errType = type;
            // Local time is used here, unlike the UTC comparison in EndPoint.
            errTime = DateTime.Now;
            errUserName = userName;
        }

        // to display all error details
        public override string ToString()
        {
            StringBuilder outputStr = new StringBuilder();
            // Output is '#'-separated in the order user, id, description, type, time; a '#' inside
            // a field makes the fields ambiguous.
            outputStr.Append(errUserName).Append('#');
            outputStr.Append(errID).Append('#');
            outputStr.Append(errDesc).Append('#');
            outputStr.Append(errType).Append('#');
            outputStr.Append(errTime);

            return outputStr.ToString();
        }
    }
}

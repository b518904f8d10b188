using System;

// The tests reach the internal EncryptionHelper.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VoipMonitor.Tests")]

namespace ValteMex.Orion.Web
{
    class EncryptionHelper
    {
        static Random myRandom = new Random();

        private const string MagicFactor = "1244352345234";

        /// <summary>
        /// Reverses EncryptPassword. The number before the first dash is the multiplier, and the
        /// other dashes are dropped. The digit pairs are swapped back, the number is divided by the
        /// multiplier and then by MagicFactor, and the rest is read as three-digit character codes.
        /// Input without a dash throws.
        /// </summary>
        public static string DecryptPassword(string password)
        {
	        string XOR = password.Substring(0, password.IndexOf("-"));	//get XOR value
	        password = password.Substring(password.IndexOf('-') + 1);	//remove XOR and Xor type from the string
	        password = password.Replace("-", "");	//remove dashes from password
	        password = password.Trim();	//cleaup any white space
	        //reverse ABABAB -> BABABA
	        string tempText = string.Empty;
	        // Swapping adjacent digits undoes itself, so this reverses the swap made in
	        // EncryptPassword. An odd final digit stays where it is.
	        for(int c = 1; c <= password.Length - 1; c += 2)
		        tempText = tempText + password[c] + password[c - 1];
	
	        if(tempText.Length < password.Length)
		        tempText = tempText + password[password.Length - 1];

	        password = tempText;
	        tempText = (new BigInteger(password, 10) / new BigInteger(XOR, 10)).ToString(); //Devide by XOR
	        tempText = (new BigInteger(tempText, 10) / new BigInteger(MagicFactor, 10)).ToString();	//divide decrypted string by MagicFactor
	        tempText = tempText.Substring (1);	//Each "letter" in password string has leading "1" . This needs to be removed from decrypted string, other wise we have to find value of 0 in Hex or Unicode charset.
            password = string.Empty;
	        for(int c = 0; c < tempText.Length ; c += 3)
		        password = password + Convert.ToChar(int.Parse(tempText.Substring (c, Math.Min (3,tempText.Length - c))));
	        return password;
        }

        /// <summary>
        /// Output is "multiplier-digits" with two more dashes at random places, so each call gives
        /// a different string. Decrypting gives the uppercased text. Example: "ab" becomes "1" +
        /// "065" + "066" = 1065066 before the multiplications. Every character code must fit in
        /// three digits.
        /// </summary>
        public static string EncryptPassword(string Password)
        {
	        string rval;
	        Password = Password.ToUpper ();
	        string  EncryptedPassword = "1";
	        for(int c = 0 ; c < Password.Length ; c++)
		        EncryptedPassword += Convert.ToInt32(Password[c]).ToString().PadLeft (3, '0');
	        EncryptedPassword = (new BigInteger(EncryptedPassword, 10) * new BigInteger(MagicFactor, 10)).ToString();
	        // Convert.ToInt32 rounds, so 0..199 plus 1 gives a multiplier from 1 to 200.
	        int XORvalue = Convert.ToInt32(myRandom.NextDouble() * 199) + 1; // XOR value should be between 1 - 200
	        EncryptedPassword = (new BigInteger(EncryptedPassword, 10) * new BigInteger(XORvalue)).ToString(); //get XOR value
	
	        //insert AB 's
	        string tmpstr = string.Empty;
	        for(int c = 1 ; c < EncryptedPassword.Length ; c += 2)
		        tmpstr = tmpstr + EncryptedPassword[c] + EncryptedPassword[c - 1];
	
	        if(tmpstr.Length < EncryptedPassword.Length)
		        tmpstr += EncryptedPassword[EncryptedPassword.Length - 1];
	
	        EncryptedPassword = tmpstr;
	
	        //insert dashes
	        //first by using random number
	        int RndPos = Convert.ToInt32(myRandom.NextDouble() * (EncryptedPassword.Length - 4)) + 4;	//generate random value between position 4 and Len(ecryptedpassword)

            EncryptedPassword = EncryptedPassword.Substring(0, RndPos) + "-" + EncryptedPassword.Substring(RndPos);
	
	        //inser second dash by using random number, then insert it and exit function
	        RndPos = Convert.ToInt32(myRandom.NextDouble() * (EncryptedPassword.Length - 4)) + 4;	 //generate random value between position 4 and Len(ecryptedpassword)

            EncryptedPassword = EncryptedPassword.Substring(0, RndPos) + "-" + EncryptedPassword.Substring(RndPos);

            rval = XORvalue + "-" + EncryptedPassword;
	        return rval;
        }
    }
}

using System;


namespace CYROTIX.Data
{
    public partial class Data
    {
        /// <summary>
        /// 0 selects local time and 1 UTC, matching the integer test in DataSistema.
        /// </summary>
        private enum DataSys
        {
            DataLocal = 0,
            DataUTC = 1

        }
        
        private enum FmtData  
        {
            FMT_STD = 0,
            DD_MM_AAAP, //DD.MM.AAAA
            DD_MM_AAAB, //DD/MM/AAAA
            DD_MM_AAAT, //DD-MM-AAAA
            DDMmmAAAA,  //DDMmmAAAA
            DD_Mmm_AAAA,//DD/Mmm/AAAA
            ND_DD_NM_AAAA,//D/DD/M/AAAA
            AAAA_MM_DP, //AAAA.MM.DD
            AAAA_MM_DB, //AAAA/MM/DD
            AAAA_MM_DT, //AAAA-MM-DD
            AAAA_Mmm_DD,//AAAA/Mmm/DD
            AAAAMmmDD,  //AAAAMmmDD
            AAAAMMDD,   //AAAAMMDD
            DDMMAAAA

        }

        //Dados
        public int ano;
        private uint mes;
        private uint dia;
	
	
        //Retorna a Data corrente (uint=>AnoMesDia)
        private static AnoMesDia DataSistema(DataSys IsUTC )
	    {
            // The result packs the date as year*10000 + month*100 + day. Month and day each take
            // two decimal digits.
            DateTime temp = DateTime.Now;
		
		    if (IsUTC == 0 )//Data Local;
			    {temp = temp.ToLocalTime();}
		    else//Data Universal 
			    {temp = temp.ToUniversalTime();}
		
		    //converte Data actual em UINT
		    return (AnoMesDia)((temp.Year*10000) + (temp.Month*100) + temp.Day);
	    }


        //getter
        private MesDia ToMesDia()
	    { return (MesDia)(mes*100 + dia); }

        private AnoMesDia ToAnoMesDia()
	    { 
	        // The value is built from the absolute year and the sign is put back. A negative year
	        // therefore yields a negative packed value.
	        long temp = System.Math.Abs(ano) * 10000 + mes * 100 + dia;
		
		    //Data negativa
		    if (ano < 0)
				    {temp = -temp;}

		    return (AnoMesDia)temp; 
	    }


        /// <summary>
        /// Julian day number. Negative years shift by one because there is no year zero. January
        /// and February count as months 13 and 14 of the previous year.
        /// </summary>
        private Juliana ToJuliana() //Numero de Dias
	    {	//Dia Juliano(Nº Inteiro signado de dias)
		
		    int m = (int)mes;
		    int y = ano;
		    double A;
		
		    //Ano sem Zero
		    if (y<0) y++;
		
		    //janeiro e Fevereiro assumem o mes e ano do mês e do ano anterior respectivamente
		    if (m <= 2)
		    {
			    y--;
			    m += 12;
		    }

		    //Ano em float e negativo ajustado
		    A = (365.25*y);
		    if (ano < 0)
			    {A -= 0.75;}  
	    
            //Dias Julianos
		    long Julian = (long)(30.6001*(m+1)) + dia + 1720995 + (long)A;	
		
		
		    //Inicio do calendario Gregoriano
		    //Datas posteriores a 15-Out-1582 são ajustadas
		    if ((int)ToAnoMesDia() >= 15821015)	
		    {
			    // The Gregorian correction adds 2 - century + century/4, only for packed dates
			    // from 15821015 on.
			    int A2 = y / 100;
			    Julian += 2-A2+(A2>>2);	    //Ajustes
		    }
		
		    //Data invalida
		    if (Julian < 0)
			    { throw new Exception("Data negativa");}

		    return (Juliana)(Julian);
	    }


        //Cast
        public static implicit operator ulong (Data dt)
	    { return (ulong)(dt.ToAnoMesDia()); }


	    /// <summary>
	    /// Private, so instances come only from code inside this partial class.
	    /// </summary>
	    private Data(){ ano = 0; mes = 0; dia = 0;}

    }
}

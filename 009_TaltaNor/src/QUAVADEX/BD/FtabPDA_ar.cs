/*
 * Plain record classes with public fields, one per kind of row: articles, unit lines, inventory
 * lines and details, records and details, document headers and third parties. Most classes have a
 * parameterless constructor that fills every field with 0, -1 or an empty string, so no string
 * field starts out null. FTBLArt_UnL flattens an article and one unit line into a single object,
 * and GetArt and GetUnL split it back into an FTBLArt and an FTBLUnL that share the same AI_Art.
 * The detail classes do not store the date they are given directly; they pass it through
 * MyUtil.SetDate and then MyUtil.GetDate.
 */
using System.Data.SqlServerCe;

namespace TI_PDA.BD
{
    /// <summary>
    /// Article record; both constructors assign all six fields, and the full constructor stores its
    /// arguments without checking them.
    /// </summary>
    public class FTBLArt
    {
        public int AI_Art;
        public string CodArt;
        public string Design;
        public short Flags;
        public double Preco;
        public double QtdAlt;

        public FTBLArt()
        {
            this.AI_Art = 0;
            this.CodArt = "";
            this.Design = "";
            this.Flags = 0;
            this.Preco = 0;
            this.QtdAlt = 0;
        }

        public FTBLArt(int aiArt, string codArt, string design, short flags, double preco, double qtdAlt)
        {
            this.AI_Art = aiArt;
            this.CodArt = codArt;
            this.Design = design;
            this.Flags = flags;
            this.Preco = preco;
            this.QtdAlt = qtdAlt;
        }        
    }
    /// <summary>
    /// One object holding the article fields plus CodUnL and QtdL, so a row that joins an article
    /// with one of its unit lines fits in a single object.
    /// </summary>
    public class FTBLArt_UnL
    {
        public int AI_Art;
        public string CodArt;
        public string Design;
        public short Flags;
        public double Preco;
        public double QtdAlt;
        public string CodUnL;
        public double QtdL;

        public FTBLArt_UnL()
        {
            this.AI_Art = 0;
            this.CodArt = "";
            this.Design = "";
            this.Flags = 0;
            this.Preco = 0;
            this.QtdAlt = 0;
            this.CodUnL = "";
            this.QtdL = 0;
        }

        public FTBLArt_UnL(int aiArt, string codArt, string design, short flags, double preco, double qtdAlt, string codUnL, double qtdL)
        {
            this.AI_Art = aiArt;
            this.CodArt = codArt;
            this.Design = design;
            this.Flags = flags;
            this.Preco = preco;
            this.QtdAlt = qtdAlt;            
            this.CodUnL = codUnL;
            this.QtdL = qtdL;
        }

        /// <summary>
        /// Returns a new FTBLArt copied from the six article fields; assigning to this object's
        /// fields afterwards does not change the returned object.
        /// </summary>
        public FTBLArt GetArt()
        {
            return new FTBLArt(this.AI_Art, this.CodArt, this.Design, this.Flags, this.Preco, this.QtdAlt);
        }
        /// <summary>
        /// Copies AI_Art into the unit record, so the FTBLUnL returned here points to the same
        /// article as the FTBLArt from GetArt.
        /// </summary>
        public FTBLUnL GetUnL()
        {
            return new FTBLUnL(this.CodUnL, this.AI_Art, this.QtdL);
        }


    }
    /// <summary>
    /// Unit line tied to an article only through AI_Art; several unit lines can share one AI_Art
    /// because nothing here makes it unique.
    /// </summary>
    public class FTBLUnL
    {
        public string CodUnL;
        public int AI_Art;
        public double QtdL;

        public FTBLUnL()
        {
            this.CodUnL = "";
            this.AI_Art = 0;
            this.QtdL = 0;
        }

        public FTBLUnL(string codUnL, int aiArt, double qtdL)
        {
            this.CodUnL = codUnL;
            this.AI_Art = aiArt;
            this.QtdL = qtdL;
        }
    }
    
    /// <summary>
    /// Inventory line: Exist and Qtd are doubles, while ExistAlt and QtdAlt are ints, so those two
    /// values lose any fractional part.
    /// </summary>
    public class FTBLRecInv
    {
        public int AI_Inv;
        public int AI_Art;
        public short NrInv;
        public short NrLinha;
        public double Exist;
        public int ExistAlt;
        public double Qtd;
        public int QtdAlt;
        public string Obs;

        public FTBLRecInv()
        {
            this.AI_Inv = 0;
            this.AI_Art = 0;
            this.NrInv = 0;
            this.NrLinha = 0;
            this.Exist = 0;
            this.ExistAlt = 0;
            this.Qtd = 0;
            this.QtdAlt = 0;
            this.Obs = "";
        }

        /// <summary>
        /// NrInv, NrLinha, Exist and ExistAlt have the same names as the fields, so the this.
        /// prefix in the body is needed; without it each of these assignments would set the
        /// parameter to itself and leave the field at its default.
        /// </summary>
        public FTBLRecInv(int aiInv, int aiArt, short NrInv,short NrLinha, double Exist, int ExistAlt, double qtd, int qtdAlt, string obs)
        {
            this.AI_Inv = aiInv;
            this.AI_Art = aiArt;
            this.NrInv = NrInv;
            this.NrLinha = NrLinha;
            this.Exist = Exist;
            this.ExistAlt = ExistAlt;
            this.Qtd = qtd;
            this.QtdAlt = qtdAlt;
            this.Obs = obs;
        }
    }

    /// <summary>
    /// Detail line under an inventory, matched through AI_Inv and numbered by NrDt, carrying a
    /// serial number, a lot and a date stored as an int.
    /// </summary>
    public class FTBLDtInv
    {
        public int AI_Inv;
        public short NrDt;
        public string NrSerie;
        public string Lote;
        public int DtVal;
        public double Exist;
        public int ExistAlt;
        public double Qtd;
        public int QtdAlt;

        public FTBLDtInv()
        {
            // AI_Inv and NrDt default to -1 here, not to the 0 that the other classes use.
            this.AI_Inv = -1;
            this.NrDt = -1;
            this.NrSerie = "";
            this.Lote = "";
            // The default date is whatever MyUtil.GetDate returns for the string "0".
            this.DtVal = TI_PDA.Util.MyUtil.GetDate("0");
            this.Exist = 0;
            this.ExistAlt = 0;
            this.Qtd = 0;
            this.QtdAlt = 0;
        }

        public FTBLDtInv(int ai_inv, short nrDt, string nrSerie, string lote, int dtValid, double Exist, int ExistAlt, double qtd, int qtdAlt)
        {
            this.AI_Inv = ai_inv;
            this.NrDt = nrDt;
            this.NrSerie = nrSerie;
            this.Lote = lote;
            // dtValid is converted by SetDate and then passed back through GetDate, so DtVal holds
            // the result of that round trip rather than the argument itself.
            this.DtVal = TI_PDA.Util.MyUtil.GetDate(TI_PDA.Util.MyUtil.SetDate(dtValid));
            this.Exist = Exist;
            this.ExistAlt = ExistAlt;
            this.Qtd = qtd;
            this.QtdAlt = qtdAlt;
        }
    }
    
    /// <summary>
    /// This class has only the full constructor, so every instance has to be created with all six
    /// values.
    /// </summary>
    public class FTBLRecEV
    {
        public int AI_Rec;
        public int AI_Doc;
        public int AI_Art;
        public double Qtd;
        public int QtdAlt;
        public string Obs;

        public FTBLRecEV(int aiRec, int aiDoc, int aiArt, double qtd, int qtdAlt, string obs)
        {
            this.AI_Rec = aiRec;
            this.AI_Doc = aiDoc;
            this.AI_Art = aiArt;
            this.Qtd = qtd;
            this.QtdAlt = qtdAlt;
            this.Obs = obs;
        }
    }
    /// <summary>
    /// Same layout as FTBLDtInv but keyed by AI_Rec, with NrDt as an int and no Exist or ExistAlt
    /// fields.
    /// </summary>
    public class FTBLDtEV
    {
        public int AI_Rec;
        public int NrDt;
        public string NrSerie;
        public string Lote;
        public int DtValid;
        public double Qtd;
        public int QtdAlt;

        public FTBLDtEV()
        {
            this.AI_Rec = -1;
            this.NrDt = -1;
            this.NrSerie = "";
            this.Lote = "";
            this.DtValid = TI_PDA.Util.MyUtil.GetDate("0");
            this.Qtd = 0;
            this.QtdAlt = 0;
        }

        public FTBLDtEV(int aiRec, int nrDt, string nrSerie, string lote, int dtValid, double qtd, int qtdAlt)
        {
            this.AI_Rec = aiRec;
            this.NrDt = nrDt;
            this.NrSerie = nrSerie;
            this.Lote = lote;
            // The same SetDate then GetDate round trip as in FTBLDtInv, applied to dtValid.
            this.DtValid = TI_PDA.Util.MyUtil.GetDate(TI_PDA.Util.MyUtil.SetDate(dtValid));
            this.Qtd = qtd;
            this.QtdAlt = qtdAlt;
        }
    }
   
    /// <summary>
    /// Header keyed by AI_Doc; FTBLRecEV also has an AI_Doc field.
    /// </summary>
    public class FTBLDocHdr
    {
        public int AI_Doc;
        public short TpDoc;
        public string Obs;

        public FTBLDocHdr()
        {
            this.AI_Doc = 0;
            this.TpDoc = 0;
            this.Obs = "";
        }

        public FTBLDocHdr(int aiDoc, short tpDoc, string obs)
        {
            this.AI_Doc = aiDoc;
            this.TpDoc = tpDoc;
            this.Obs = obs;
        }
    }
    /// <summary>
    /// Third-party record with only a parameterless constructor, so its fields must be set after
    /// creation; NrCli and NrFor are separate fields that both start at 0.
    /// </summary>
    public class FTBLTercEV
    {
        public int AI_Terc;
        public int NrCli;
        public int NrFor;
        public short NrFilial;
        public string NrIdFisc;
        public string Nome;
        public string Morada;
        public string Localid;
        public string CPPais;
        public string Telef;
        public string Telem;

        public FTBLTercEV()
        {
            AI_Terc = 0;
            NrCli = 0;
            NrFor = 0;
            NrFilial = 0;
            NrIdFisc = "";
            Nome = "";
            Morada = "";
            Localid = "";
            CPPais = "";
            Telef = "";
            Telem = "";
        }
    }
   
}

/*
 * Maps one row of eight negotiation columns onto typed fields and keeps them in step with the base
 * record's m_values array. Values loaded into the array reach the fields through
 * CopyFromArrayToField and SetFieldValue. CopyFromFieldToArray and every property setter write the
 * other way, so fields and slots agree after either path. Slot indices 0 to 7 must match the
 * Negociacoes.Columns.Number values, because SetFieldValue casts the index to that enum while the
 * writers use literal indices.
 */
using System;

using RALTAREL.Util;

namespace RALTAREL.Table
{
    public class NegociacoesRec : Record
    {
        // fields.
        private Int64       m_AI_Terc; 
        private Int64       m_AI_Art; 
        private double      m_PVenda; 
        private Int64       m_DtPVenda;
        private double      m_Dscnt; 
        private Int64       m_DtBegDscnt;
        private Int64       m_DtEndDscnt;
        private Int64       m_DtEndNegcc;
    
        public NegociacoesRec(IColumnColletion columns):base(columns){}
        public NegociacoesRec() : base(new Negociacoes.Columns()){}
        public NegociacoesRec(IRecord rec) : base(rec){}

        /// <summary>
        /// Writes each field to its fixed slot, in the same 0 to 7 column order that SetFieldValue
        /// expects when reading back.
        /// </summary>
        protected override void CopyFromFieldToArray()
        {
            m_values[ 0] = m_AI_Terc;
            m_values[ 1] = m_AI_Art;
            m_values[ 2] = m_PVenda;
            m_values[ 3] = m_DtPVenda;
            m_values[ 4] = m_Dscnt;
            m_values[ 5] = m_DtBegDscnt;
            m_values[ 6] = m_DtEndDscnt;
            m_values[ 7] = m_DtEndNegcc;
        }

        /// <summary>
        /// Walks every slot of m_values. An index with no matching enum case hits no branch and is
        /// ignored.
        /// </summary>
        protected override void CopyFromArrayToField()
        {
            object obj = null;
            for(int i = 0;i< m_values.Length;++i)
            {
                obj = m_values[ i];
                SetFieldValue(i,obj);
            }
        }

        /// <summary>
        /// Null is treated like DBNull and both become 0. Any other value is turned into text with
        /// ToString and parsed with the current culture, so text that is not a number for that
        /// culture throws FormatException from Int64.Parse or Double.Parse.
        /// </summary>
        protected override void SetFieldValue(int i, object obj)
        {
            if(obj == null) obj = DBNull.Value;
            switch ( (Negociacoes.Columns.Number)i)
            {
           		case Negociacoes.Columns.Number.AI_Terc:
                    m_AI_Terc = (obj == DBNull.Value) ? 0 :Int64.Parse(obj.ToString());
                    break;
			    case Negociacoes.Columns.Number.AI_Art:
                    m_AI_Art = (obj == DBNull.Value) ? 0 :Int64.Parse(obj.ToString());
                    break;
   			    case Negociacoes.Columns.Number.PVenda:
                    m_PVenda = (obj == DBNull.Value) ? 0 :Double.Parse(obj.ToString());
                    break;
			    case Negociacoes.Columns.Number.DtPVenda:
                    m_DtPVenda = (obj == DBNull.Value) ? 0 :Int64.Parse(obj.ToString());
                    break;
			    case Negociacoes.Columns.Number.Dscnt:
                    m_Dscnt = (obj == DBNull.Value) ? 0 :Double.Parse(obj.ToString());
                    break;
			    case Negociacoes.Columns.Number.DtBegDscnt:
                    m_DtBegDscnt = (obj == DBNull.Value) ? 0 :Int64.Parse(obj.ToString());
                    break;
			    case Negociacoes.Columns.Number.DtEndDscnt:
                    m_DtEndDscnt = (obj == DBNull.Value) ? 0 :Int64.Parse(obj.ToString());
                    break;
			    case Negociacoes.Columns.Number.DtEndNegcc:
                    m_DtEndNegcc = (obj == DBNull.Value) ? 0 :Int64.Parse(obj.ToString());
                    break;
 		    }	
        }
        /// <summary>
        /// Builds the copy through the IRecord constructor, passing this record as the source.
        /// </summary>
        public override object Clone(){ return  new NegociacoesRec(this);}

        //*****************************< PROPERTIES >**********************************//
#region properties
        public Int64 AI_Terc                                        
        {
   		    get{ return m_AI_Terc;}						
   		    // Each setter writes both the field and its array slot, so a later
   		    // CopyFromArrayToField cannot bring back an older value.
   		    set { 
   		      this.m_AI_Terc = value;
              m_values[ 0] = value; 
              }
		}
        public Int64 AI_Art                                        
        {
   		    get{ return m_AI_Art;}						
   		    set { 
   		      this.m_AI_Art = value;
              m_values[ 1] = value; 
              }
		}

        public double PVenda                                       
        {
            get { 
                  // The price is rounded again on read because values parsed in SetFieldValue do
                  // not go through the setter's rounding.
                  return Numbers.Round(m_PVenda, Numbers.NrDecimaisEnum.Preco);
                }
            set {
                  // Rounding before storing keeps the field and slot 2 holding the same rounded
                  // price.
                  value = Numbers.Round(value, Numbers.NrDecimaisEnum.Preco);
                  this.m_PVenda = value;
                  m_values[2] = value;
                }
        }

        public Int64 DtPVenda                                      
        {
   		    get{ return m_DtPVenda;}						
   		    set { 
   		      this.m_DtPVenda = value;
              m_values[ 3] = value; 
              }
		}
        public double Dscnt                                       
        {
            get
            {
                // The discount is kept to two decimals, e.g. 7.126 becomes 7.13. A value parsed
                // straight into the field is rounded here on read, while slot 4 still holds the
                // raw number.
                return Math.Round(m_Dscnt, 2);
            }
            set{
                value = Math.Round(value,2);
                this.m_Dscnt = value;
                m_values[ 4] = value;
              }
		}

        public Int64 DtBegDscnt                                      
        {
   		    get{ return m_DtBegDscnt;}						
   		    set { 
   		      this.m_DtBegDscnt = value;
              m_values[ 5] = value; 
              }
		}

        public Int64 DtEndDscnt                                      
        {
   		    get{ return m_DtEndDscnt;}						
   		    set { 
   		      this.m_DtEndDscnt = value;
              m_values[ 6] = value; 
              }
		}

        public Int64 DtEndNegcc                                      
        {
   		    get{ return m_DtEndNegcc;}						
   		    set { 
   		      this.m_DtEndNegcc = value;
              m_values[ 7] = value; 
              }
		}
#endregion properties
    }
}

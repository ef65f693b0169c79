/*
 * A plain data holder for an individual with ring and parent strings, plus an embedded clsEspecie
 * that starts as a new instance.
 */
namespace Selrilia.Clases_Auxiliares
{
    public class clsIndividuo
    {
        
        public long Id { get; set; }

        public string Anilla { get; set; }

        public string Padre { get; set; }

        public string Madre { get; set; }

        /// <summary>
        /// The value is read from Especie.ID. Assignments are discarded, so IdEspecie changes only
        /// through Especie.
        /// </summary>
        public long IdEspecie 
        {
            get 
            {
                return Especie.ID; 
            }

            set
            {
                
            }
        }
        public clsEspecie Especie = new clsEspecie();
        
    }
}

/*
 * Postcard form texts plus the card image; Val properties hold the messages for missing fields,
 * SuccessMessage and FailMessage the outcome of sending.
 */
namespace Exchange.Export
{
    public class ExPostcard
    {
        public ExImage PostcardImage { get; set; }
        public string FromMailDisplayname { get; set; }
        public string ToMailDisplayname { get; set; }
        public string MessageDisplayname { get; set; }
        public string TitleDisplayname { get; set; }
        public string ValFromMailRequired { get; set; }
        public string ValToMailRequired { get; set; }
        public string ValMessageRequired { get; set; }
        public string SendDisplayname { get; set; }
        public string SuccessMessage { get; set; }
        public string FailMessage { get; set; }
    }
}

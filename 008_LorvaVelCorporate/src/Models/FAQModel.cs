/*
 * One question-and-answer entry with an expanded flag; neither constructor sets OpenCloseImage,
 * and the parameterless one leaves all four properties unset.
 */
namespace LorvaVel.Corporate.Models
{
    public class FAQModel
    {
        public FAQModel()
        {

        }
        public FAQModel(string question, string answer, bool expanded)
        {
            Question = question;
            Answer = answer;
            Expanded = expanded;
        }

        public string Question { get; set; }
        public string Answer { get; set; }
        public string OpenCloseImage { get; set; }
        public bool Expanded { get; set; }
    }
}

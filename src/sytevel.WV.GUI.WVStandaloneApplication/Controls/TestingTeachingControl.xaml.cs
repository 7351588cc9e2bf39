/*
 * Runs a drill on screen: setting DataSource starts a pass over the manager's questions, and each
 * check of the typed answer reports right or wrong and moves on. The host learns of the end of the
 * questions, or of a request to stop, through the two events. The enumerator field is the shared
 * state, and both display and checking read the current question from it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using sytevel.WV.Framework.Testing;

namespace sytevel.WV.GUI.WVStandaloneApplication.Controls
{
    /// <summary>
    /// Asks the questions of a drill one by one, through the manager's own enumerator, which the
    /// questions' answer checks use too.
    /// </summary>
    public partial class TestingTeachingControl : UserControl
    {
        private ITestManager dataSource;
        private IEnumerator<ITestQuestion> questions;

        /// <summary>
        /// Raised when no question is left.
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// Raised when the user asks to stop.
        /// </summary>
        public event EventHandler Interrupting;

        public TestingTeachingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting it asks the first question.
        /// </summary>
        public ITestManager DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                // A new data source restarts from the first question; the value must not be null,
                // since GetEnumerator is called on it.
                questions = dataSource.GetEnumerator();
                AskNextQuestion();
            }
        }

        private void AskNextQuestion()
        {
            // With no question left, Finished is raised and the last question stays on screen.
            if (!questions.MoveNext())
            {
                if (Finished != null)
                {
                    Finished(this, EventArgs.Empty);
                }
                return;
            }

            ITestQuestion question = questions.Current;
            // With question number 3, 7 left and 10 in all, this shows "Question 3, 7 of 10 left".
            txtProgress.Text = string.Format("Question {0}, {1} of {2} left",
                dataSource.QuestionNumber(question), dataSource.QuestionsLeft, dataSource.NumberOfQuestions);
            txtQuestion.Text = question.Question.ToText();
            txtDescription.Text = question.Description != null ? question.Description.ToText() : string.Empty;
            txbxAnswer.Clear();
            txbxAnswer.Focus();
        }

        private void BttnCheckClick(object sender, RoutedEventArgs e)
        {
            ITestQuestion question = questions.Current;
            if (question.Check(txbxAnswer.Text))
            {
                txtResult.Text = "Right.";
            }
            else
            {
                txtResult.Text = string.Format("Wrong: \"{0}\" is \"{1}\".", question.Question.ToText(), question.Answer.ToText());
            }
            // The result text is not cleared here, so it describes the previous answer while the
            // next question is shown.
            AskNextQuestion();
        }

        private void BttnInterruptClick(object sender, RoutedEventArgs e)
        {
            if (Interrupting != null)
            {
                Interrupting(this, EventArgs.Empty);
            }
        }
    }
}

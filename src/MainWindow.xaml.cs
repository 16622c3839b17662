/*
 * Runs a multiplication-table drill window. novoeRewenie draws two factors into shared fields. The
 * answer button, Enter or auto-submit compares the typed text with their product, shows a coloured
 * verdict and draws the next problem. The range combo box fixes the first factor and redraws.
 * Check boxes and theme radio buttons write user settings and save them at once, and the
 * constructor reads them back. The update check compares the assembly's major.minor version with a
 * number downloaded from the update host, and on a difference can replace the executable through a
 * hidden command shell.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using tablePr.Properties;

namespace tablePr
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            
            // Every named control is used below, so nothing may touch them before
            // InitializeComponent has run.
            InitializeComponent();
            

            
            // Copies the saved options into the check boxes. Each option is also read again from
            // Settings wherever it takes effect.
            if (Settings.Default.ShowExp == true) { checkBox1.IsChecked = true; }
            else { checkBox1.IsChecked = false; }
            if (Settings.Default.AutoEnter == true) { checkBox2.IsChecked = true; }
            else { checkBox2.IsChecked = false; }
            if (Settings.Default.CheckUpdate == true) { checkBox3.IsChecked = true; }
            else { checkBox3.IsChecked = false; }
            if (Settings.Default.ValueSwap == true) { checkBox4.IsChecked = true; }
            else { checkBox4.IsChecked = false; }

            // Only the exact string "Theme.Dark" selects the dark theme; any other stored value
            // falls back to the light one.
            if (Settings.Default.Theme == "Theme.Dark")
            {
                // The handler is called directly to paint the controls now. It does not read its
                // arguments, so null is fine, and it saves the Theme setting again.
                rdBlack_Checked(rdBlack, null);
                rdBlack.IsChecked = true;
            }
            else
            {
                rdWhile_Checked(rdWhile, null);
                rdWhile.IsChecked = true;
            }
          
            // Draws the first problem after the theme is applied, so prZadacha already has its
            // colours.
            novoeRewenie();
            // programCurentVersion is a field initializer, so it is already set when the
            // constructor body runs.
            updateLabel.Content = "Версия программы  (" + programCurentVersion + ")";
            System.Windows.Controls.ToolTip myTooltip = new System.Windows.Controls.ToolTip();
            myTooltip.Content = "Нажмите для того чтобы проверить обновления!";
            updateLabel.ToolTip = myTooltip;
            // Passing false keeps the "latest version" message box from showing at startup. An
            // available update still asks the user.
            if (Settings.Default.CheckUpdate == true){checkUpdateCl(false);}
        }
        /// <summary>
        /// Version.ToString(2) keeps only major and minor, e.g. "1.4", which checkUpdateCl parses
        /// as the number 1.4.
        /// </summary>
        string programCurentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(2);
        /// <summary>
        /// The current problem's two factors. They are shared by the answer check, auto-submit and
        /// the result text.
        /// </summary>
        int examNumOne = 0;
        int examNumTwo = 0;
        /// <summary>
        /// Product of the last answered problem, so novoeRewenie can avoid posing the same product
        /// twice in a row.
        /// </summary>
        string userOtvet = null;
        int oldRewenie = 0;
        /// <summary>
        /// Inclusive lower and exclusive upper bound for the first factor. Equal values pin it,
        /// because Random.Next returns min when min equals max.
        /// </summary>
        int tablicaNumberOne = 2;
        int tablicaNumberTwo = 10;
        /// <summary>
        /// Draws a new problem into examNumOne and examNumTwo and shows it in prZadacha.
        /// </summary>
        public void novoeRewenie()
        {

            Random rnd = new Random();
            // With the default 2 and 10 this yields 2 to 9. After a combo box choice such as 5 and
            // 5 it always yields 5.
            examNumOne = rnd.Next(tablicaNumberOne, tablicaNumberTwo);
            examNumTwo = rnd.Next(2, 10);
            // If the product repeats, the second factor moves by one; because the first factor is
            // at least 2, the product then changes. Example: old 12, draw 3*4 becomes 3*5 = 15;
            // draw 2*9 becomes 2*8 = 16.
            if (oldRewenie == examNumOne * examNumTwo)
            {
                if (examNumTwo != 9) 
                { examNumTwo += 1; }
                else { examNumTwo -= 1; }
            }
            // With ValueSwap on, the factors are shown in random order. The answer line always
            // prints examNumOne first.
            if(Settings.Default.ValueSwap)
            {
                if(rnd.Next(2) == 0)
                    {prZadacha.Content = "Пример: " + examNumTwo.ToString() + "*" + examNumOne.ToString();}
                else
                    { prZadacha.Content = "Пример: " + examNumOne.ToString() + "*" + examNumTwo.ToString();}
            }
            else
            { prZadacha.Content = "Пример: " + examNumOne.ToString() + "*" + examNumTwo.ToString();}
        }

        /// <summary>
        /// Starts the command through cmd.exe /c in a hidden window and returns without waiting for
        /// it to finish.
        /// </summary>
        public void cmd(string cmdshell)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "cmd.exe",
                Arguments = "/c " + cmdshell,
                WindowStyle = ProcessWindowStyle.Hidden
            });
        }

        /// <summary>
        /// cliclUser is true when the user clicked the version label, and enables the "latest
        /// version" confirmation.
        /// </summary>
        private void checkUpdateCl(bool cliclUser)
        {
            using (var webClient = new WebClient())
            {
                // If the update host's name does not resolve, the method returns silently, even
                // when the user clicked.
                if (checkConnection.update())
                {
                    try
                    {
                        string webVersion = webClient.DownloadString("https://updates.example/index.html");
                        // Any difference in the parsed numbers counts as an update, higher or
                        // lower. Example: local "1.4" and remote "1.5" give 1.4 != 1.5.
                        if ((Convert.ToDouble(webVersion, CultureInfo.InvariantCulture)) != (Convert.ToDouble(programCurentVersion, CultureInfo.InvariantCulture)))
                        {

                            updateLabel.Content = "Доступно обновление с " + programCurentVersion + " до " + webVersion;
                            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Доступно обновление с " + programCurentVersion + " до " + webVersion + "" + "Вы уверенны что хотите обновится? ", "Подтверждение", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {

                                // File name of the running executable, used by taskkill /im, del
                                // and ren in the shell command.
                                string thisprocessname = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                                // Makes the relative "table.exe" path below land in the
                                // executable's own folder, where the ren step looks for it.
                                Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
                                webClient.DownloadFile("https://updates.example/table.exe", "table.exe");
                                // The chain runs in a separate cmd process, so it survives killing
                                // this one. With &&, each step runs only if the previous one
                                // succeeded: kill the process, wait one second, delete the old
                                // file, rename the download to the old name, then start it.
                                cmd("taskkill /f /im \"" + thisprocessname + "\"" + " && timeout /t 1 && del \"" + thisprocessname + "\"" + " && ren table.exe \"" + thisprocessname + "\"" + " && \"" + thisprocessname + "\"");
                                updateLabel.Content = "Версия программы  (" + programCurentVersion + ")";
                            }

                        }
                        else
                        {
                            updateLabel.Content = "Версия программы  (" + programCurentVersion + ")";
                            if (cliclUser == true)
                            System.Windows.Forms.MessageBox.Show("У вас последняя версия программы!", "CheckUpdate",MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                        }
                    }
                    catch (WebException) { }
                    catch (FormatException) { }

                }
            }
        }
       
        private void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the user drag the window by the title border.
            DragMove();
        }

        private void btn_CloseApp_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexes 0 to 7 pin the first factor to 2 through 9. Any other index, including -1,
            // restores the mixed 2 to 9 range. Example: index 3 sets both bounds to 5, so every
            // problem is 5*k.
            switch (rangeTable.SelectedIndex)
            {
                case 0:
                    tablicaNumberOne = 2;
                    tablicaNumberTwo = 2;
                    break;
                case 1:
                    tablicaNumberOne = 3;
                    tablicaNumberTwo = 3;
                    break;


                case 2:
                    tablicaNumberOne = 4;
                    tablicaNumberTwo = 4;
                    break;


                case 3:
                    tablicaNumberOne = 5;
                    tablicaNumberTwo = 5;
                    break;


                case 4:
                    tablicaNumberOne = 6;
                    tablicaNumberTwo = 6;
                    break;


                case 5:
                    tablicaNumberOne = 7;
                    tablicaNumberTwo = 7;
                    break;


                case 6:
                    tablicaNumberOne = 8;
                    tablicaNumberTwo = 8;
                    break;


                case 7:
                    tablicaNumberOne = 9;
                    tablicaNumberTwo = 9;
                    break;

                default:
                    tablicaNumberOne = 2;
                    tablicaNumberTwo = 10;
                    break;
            }
            // Redraws at once so the shown problem matches the new range.
            novoeRewenie();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Empty input is ignored, so an Enter on an empty box does nothing.
            if (editRewenie.Text == String.Empty)
            {

            }
            else
            {
                // Saved before novoeRewenie runs below, so the next draw avoids this product.
                oldRewenie = examNumOne * examNumTwo;
                userOtvet = (editRewenie.Text);
                // The check compares text, not numbers. The key filter only lets digits into the
                // box.
                if ((userOtvet == (examNumOne * examNumTwo).ToString()))
                {
                    answer.Content = $"{examNumOne}*{examNumTwo}={userOtvet}";
                    answer.Foreground = Brushes.Green;
                }
                else
                {
                    // ShowExp decides whether a wrong answer also shows the correct product in
                    // parentheses, e.g. "7*8=54(56)".
                    if (Settings.Default.ShowExp == true)
                    {
                    answer.Foreground = Brushes.Red;
                    answer.Content = $"{examNumOne}*{examNumTwo}={userOtvet}" + $"({examNumOne * examNumTwo})";
                    }
                    else {
                        
                        answer.Foreground = Brushes.Red;
                        answer.Content = $"{examNumOne}*{examNumTwo}={userOtvet}";
                    }                    
                }
                // Clearing the box raises TextChanged with empty text. This never equals a
                // product, so auto-submit does not fire again.
                editRewenie.Text = null;
                novoeRewenie();
                // Puts the caret back in the box so the next answer can be typed right away.
                editRewenie.Focus();
            }


        }

        /// <summary>
        /// Paints the light theme and saves "Theme.White". It also resets the answer colour, so a
        /// green or red verdict turns black until the next answer.
        /// </summary>
        private void rdWhile_Checked(object sender, RoutedEventArgs e)
        {

            // Colours are ARGB; alpha 221 makes the main background slightly see-through.
            SolidColorBrush TitleBrushBG = new SolidColorBrush(Color.FromArgb(255, 150, 150,150));
            SolidColorBrush mainGridBrushBG = new SolidColorBrush(Color.FromArgb(221, 200, 200, 200));
            mainprog.Background = mainGridBrushBG;
            borderTitle.Background = TitleBrushBG;
            prZadacha.Foreground = Brushes.Black;
            answer.Foreground = Brushes.Black;
            Diapazon.Foreground = Brushes.Black;
            expandetOpt.Foreground = Brushes.Black;
            btnAnswer.Foreground = Brushes.Black;
            updateLabel.Foreground = Brushes.Black;
            btn_CloseApp.BorderBrush = Brushes.Black;
            btn_CloseApp.Foreground = Brushes.White;
            rangeTable.Foreground = Brushes.Black;
            SolidColorBrush editBackground = new SolidColorBrush(Color.FromArgb(80, 255, 255, 255));
            SolidColorBrush edirBord = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            editRewenie.Background = editBackground;
            editRewenie.Foreground = Brushes.Black;
            editRewenie.BorderBrush = edirBord; 
            SolidColorBrush edirBordBtn = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            btnAnswer.Background = editBackground;
            btnAnswer.BorderBrush = edirBordBtn;
            btnAnswer.Foreground = Brushes.Black;

            SolidColorBrush expandert = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
            expandetOpt.Background = expandert;
            expandetOpt.BorderBrush = expandert;
            expandetOpt.Foreground = Brushes.Black;

            SolidColorBrush expandertColl = new SolidColorBrush(Color.FromArgb(190, 255, 255, 255));
            OpeNSett.Background = expandertColl;
            checkBox1.Background = Brushes.White;
            checkBox1.BorderBrush = edirBordBtn;
            checkBox1.Foreground = Brushes.Black;
            checkBox2.Background = Brushes.White;
            checkBox2.BorderBrush = edirBordBtn;
            checkBox2.Foreground = Brushes.Black;
            checkBox4.Background = Brushes.White;
            checkBox4.BorderBrush = edirBordBtn;
            checkBox4.Foreground = Brushes.Black;
            checkBox3.Background = Brushes.White;
            checkBox3.BorderBrush = edirBordBtn;
            checkBox3.Foreground = Brushes.Black;
            SelectColorLabel.Foreground = Brushes.Black;


            rdBlack.Foreground = Brushes.Black;
            rdWhile.Foreground = Brushes.Black;
            // The stored string must match the one the constructor tests, or the theme will not
            // come back on the next start.
            Settings.Default.Theme = "Theme.White";
            Settings.Default.Save();

        }

        /// <summary>
        /// Dark counterpart of rdWhile_Checked. It sets the same controls, so a control added to
        /// one theme needs adding to the other.
        /// </summary>
        private void rdBlack_Checked(object sender, RoutedEventArgs e)
        {
            SolidColorBrush TitleBrushBG = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            SolidColorBrush mainGridBrushBG = new SolidColorBrush(Color.FromArgb(221, 0, 0, 0));
            mainprog.Background = mainGridBrushBG;
            borderTitle.Background = TitleBrushBG;
            prZadacha.Foreground = Brushes.White;
            answer.Foreground = Brushes.White;
            Diapazon.Foreground = Brushes.White;
            expandetOpt.Foreground = Brushes.White;
            btnAnswer.Foreground = Brushes.White;
            updateLabel.Foreground = Brushes.White;
            btn_CloseApp.BorderBrush = Brushes.White;
            btn_CloseApp.Foreground = Brushes.White;
            rangeTable.Foreground = Brushes.Black;
            SolidColorBrush editBackground = new SolidColorBrush(Color.FromArgb(80, 0, 0, 0));
            SolidColorBrush edirBord = new SolidColorBrush(Color.FromArgb(255, 170, 170, 170));
            editRewenie.Background = editBackground;
            editRewenie.Foreground = Brushes.White;
            editRewenie.BorderBrush = edirBord;
            SolidColorBrush edirBordBtn = new SolidColorBrush(Color.FromArgb(255, 112, 112, 112));
            btnAnswer.Background = editBackground;
            btnAnswer.BorderBrush = edirBordBtn;
            btnAnswer.Foreground = Brushes.White;
            SolidColorBrush expandert = new SolidColorBrush(Color.FromArgb(0, 0, 0,0));
            expandetOpt.Background = expandert;
            expandetOpt.BorderBrush = expandert;
            expandetOpt.Foreground = Brushes.White;
            SolidColorBrush expandertColl = new SolidColorBrush(Color.FromArgb(240, 56, 56, 56));
            OpeNSett.Background = expandertColl;
            checkBox1.Background = Brushes.White;
            checkBox1.BorderBrush = edirBordBtn;
            checkBox1.Foreground = Brushes.White;
            checkBox2.Background = Brushes.White;
            checkBox2.BorderBrush = edirBordBtn;
            checkBox2.Foreground = Brushes.White;
            checkBox4.Background = Brushes.White;
            checkBox4.BorderBrush = edirBordBtn;
            checkBox4.Foreground = Brushes.White;
            checkBox3.Background = Brushes.White;
            checkBox3.BorderBrush = edirBordBtn;
            checkBox3.Foreground = Brushes.White;
            SelectColorLabel.Foreground = Brushes.White;


            rdBlack.Foreground = Brushes.White;
            rdWhile.Foreground = Brushes.White;
            // Saved as "Theme.Dark", the exact value the constructor checks for.
            Settings.Default.Theme = "Theme.Dark";
            Settings.Default.Save();
        }


        private void editRewenie_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // VirtualKeyFromKey gives the Win32 virtual-key code. For the top-row digits this
            // equals the character codes '0' to '9', so char.IsDigit accepts them. Numpad digits
            // and Backspace are allowed separately.
            if (!char.IsDigit((char)KeyInterop.VirtualKeyFromKey(e.Key)) && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9) && e.Key != Key.Back)
            {
                e.Handled = true;
            }
            else 
            {
                // Two digits are enough because the largest product, 9*9, is 81.
                if (editRewenie.Text.Length >= 2 && e.Key != Key.Back) {
                    e.Handled = true;
                }
                
            }

            // Return was just marked handled as a non-digit, but it is still tested here to submit
            // the answer.
            if (e.Key == Key.Return)
                Button_Click(btnAnswer,null);
        }

        private void expandetOpt_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {

        }
        /// <summary>
        /// While the settings expander is open, the practice controls are hidden and disabled so
        /// they cannot take input.
        /// </summary>
        private void expandetOpt_Expanded(object sender, RoutedEventArgs e)
        {
            
            prZadacha.Visibility = Visibility.Collapsed;
            prZadacha.IsEnabled = false;
            editRewenie.Visibility = Visibility.Collapsed;
            editRewenie.IsEnabled = false;
            btnAnswer.IsEnabled = false;
            btnAnswer.Visibility = Visibility.Collapsed;
            answer.Visibility = Visibility.Collapsed;
            answer.IsEnabled = false;
            Diapazon.Visibility = Visibility.Collapsed;
            Diapazon.IsEnabled = false;
            rangeTable.Visibility = Visibility.Collapsed;
            rangeTable.IsEnabled = false;
        }

        /// <summary>
        /// Restores exactly the controls hidden in expandetOpt_Expanded; both lists must stay in
        /// step.
        /// </summary>
        private void expandetOpt_Collapsed(object sender, RoutedEventArgs e)
        {
            prZadacha.Visibility = Visibility.Visible;
            prZadacha.IsEnabled = true;
            editRewenie.Visibility = Visibility.Visible;
            editRewenie.IsEnabled = true;
            btnAnswer.IsEnabled = true;
            btnAnswer.Visibility = Visibility.Visible;
            answer.Visibility = Visibility.Visible;
            answer.IsEnabled = true;
            Diapazon.Visibility = Visibility.Visible;
            Diapazon.IsEnabled = true;
            rangeTable.Visibility = Visibility.Visible;
            rangeTable.IsEnabled = true;
        }

        /// <summary>
        /// Saves right away. Button_Click reads ShowExp on every answer, so the change applies to
        /// the next verdict.
        /// </summary>
        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)checkBox1.IsChecked)
                Settings.Default.ShowExp = true;
            else
                Settings.Default.ShowExp = false;

            Settings.Default.Save() ;
        }

        /// <summary>
        /// AutoEnter is read on each text change, so it takes effect immediately.
        /// </summary>
        private void checkBox2_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)checkBox2.IsChecked)
                Settings.Default.AutoEnter = true;
            else
                Settings.Default.AutoEnter = false;

            Settings.Default.Save();
        }

        /// <summary>
        /// CheckUpdate is read only in the constructor, so the change applies from the next start.
        /// </summary>
        private void checkBox3_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)checkBox3.IsChecked)
                Settings.Default.CheckUpdate = true;
            else
                Settings.Default.CheckUpdate = false;

            Settings.Default.Save();
        }

        /// <summary>
        /// ValueSwap is read in novoeRewenie, so it applies from the next problem drawn.
        /// </summary>
        private void checkBox4_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)checkBox4.IsChecked)
                Settings.Default.ValueSwap = true;
            else
                Settings.Default.ValueSwap = false;

            Settings.Default.Save();
        }

        /// <summary>
        /// Auto-submit fires only on a correct entry; wrong answers still need Enter or the button.
        /// Example: for 7*8, typing "5" does nothing and "56" submits.
        /// </summary>
        private void editRewenie_TextChanged(object sender, TextChangedEventArgs e)
        {
            if(Settings.Default.AutoEnter == true)
            {
                if ((examNumOne * examNumTwo).ToString() == editRewenie.Text)
                    Button_Click(btnAnswer, null);
                
                
            }
        }

        private void updateLabel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // true makes checkUpdateCl confirm when no update is found.
            checkUpdateCl(true);
        }
    }
}

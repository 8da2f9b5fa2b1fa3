namespace SubSync2.Scheduler
{
    /// <summary>
    /// Texts of the scheduler window.
    /// </summary>
    internal static class Globalizacja
    {
        public static string Get_msgerror_wait_description() => "Nie udało się wczytać harmonogramu zadań.";
        public static string Get_plaese_fix_your_harmonogram_first() => "Zadania harmonogramu nakładają się na siebie. Popraw harmonogram przed zapisaniem.";
        public static string Get_service_restarting_info() => "Harmonogram został zapisany. Usługa zostanie uruchomiona ponownie, aby go wczytać.";
        public static string Get_service_restarting_info_caption() => "Ponowne uruchomienie usługi";
        public static string Get_harmonogram_diff_info() => "Zadania harmonogramu nie nakładają się.";
        public static string Get_harmonogram_diff_error() => "Zaznaczone zadania nakładają się w czasie.";
        public static string Get_run_task_warning() => "Zadanie zostanie teraz uruchomione dla konfiguracji:" + System.Environment.NewLine;
        public static string Get_run_task_warning_caption() => "Uruchomienie zadania";
        public static string Get_no_config() => "Brak konfiguracji, dla których można uruchomić to zadanie.";
        public static string Get_run_task_completed_summary() => "Zadanie zostało wykonane.";
    }
}

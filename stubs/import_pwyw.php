<?php // Stand-in for the bot hosting's import_pwyw.php: files the song's URL where the real one downloads it.
[, $name, $url] = $argv + ['', '', ''];
if ($name === '' || !filter_var($url, FILTER_VALIDATE_URL))
    exit("usage: import_pwyw.php <name> <url>\n");
file_put_contents(__DIR__ . "/media/$name", $url);
echo "Imported song $name\n";
